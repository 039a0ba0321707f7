/*
 * Evaluates a loop node as true only when it still needs to loop, has a valid first child, and
 * that child evaluates true. Otherwise the result is false.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class LoopEvaluater<TInput> : AbsEvaluater<TInput>
    {

        public LoopEvaluater()
        {
        }

        public override bool Evaluate(TInput input)
        {
            LoopNode<TInput> loopNode = Node as LoopNode<TInput>;
            bool result = false;
            if (loopNode.NeedLoop() && loopNode.IsValid(0))
            {
                result = loopNode.Children[0].Evaluate(input);
            }
            return result;
        }
    }
}
