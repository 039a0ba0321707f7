/*
 * Evaluates a random selector: its node picks a child index, which is stored in CurrentSelectNode,
 * and that child's evaluation is returned.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Nodes;
using UnityEngine;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    /// <summary>
    /// 随机选取1个节点运行
    /// </summary>
    public class RandomSelectorEvaluater<TInput> : AbsEvaluater<TInput>
    {
        public RandomSelectorEvaluater()
        {
        }

        public override bool Evaluate(TInput input)
        {
            RandomSelectorNode<TInput> selectorNode = Node as RandomSelectorNode<TInput>;
            // A fresh pick is made on every evaluation, so repeated evaluations may pick different
            // children.
            selectorNode.CurrentSelectNode = selectorNode.RandomNode();
            return selectorNode.Children[selectorNode.CurrentSelectNode].Evaluate(input);
        }

    }
}
