/*
 * Evaluates a selector as true as soon as one child, tried in order, evaluates true.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Nodes;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SelectorEvaluater<TInput> : AbsEvaluater<TInput>
    {
        public SelectorEvaluater()
        {
        }

        public override bool Evaluate(TInput input)
        {
            SelectorNode<TInput> selectorNode = Node as SelectorNode<TInput>;
            // CurrentSelectNode ends at the index of the first passing child, or at ChildrenCount
            // when none passes. For example, if the third child passes, it ends at 2.
            selectorNode.CurrentSelectNode = 0;
            for (int i = 0; i < selectorNode.ChildrenCount; i++)
            {
                AbsNode<TInput> child = selectorNode.GetChild(i);
                if (child.Evaluate(input))
                {
                    return true;
                }
                selectorNode.CurrentSelectNode++;
            }
            return false;
        }

    }
}
