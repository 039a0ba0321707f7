/*
 * Evaluates a decorator by passing the input to its node's first child, so that node must be a
 * group with a child.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class DecoratorEvaluater<TInput> : AbsEvaluater<TInput>
    {

        public DecoratorEvaluater()
        {
        }

        public override bool Evaluate(TInput input)
        {
            return (Node as AbsGroupNode<TInput>).Children[0].Evaluate(input);
        }
    }
}
