/*
 * Decides whether a sequence may run by evaluating only one child: the first when no step is in
 * progress (LastRunningNode is -1), otherwise the child SequenceTicker stopped at, so a running
 * sequence is judged by its current step.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Nodes;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SequenceEvaluater<TInput> : AbsEvaluater<TInput>
    {
        public SequenceEvaluater()
        {
        }

        public override bool Evaluate(TInput input)
        {
            SequenceNode<TInput> sequenceNode = Node as SequenceNode<TInput>;
            int checkIndex;
            if (sequenceNode.LastRunningNode == -1)
            {
                checkIndex = 0;
            }
            else
            {
                checkIndex = sequenceNode.LastRunningNode;
            }
            // Any index that IsValid rejects makes the whole sequence fail evaluation.
            if (sequenceNode.IsValid(checkIndex))
            {
                AbsNode<TInput> child = sequenceNode.GetChild(checkIndex);
                if (child.Evaluate(input))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

    }
}
