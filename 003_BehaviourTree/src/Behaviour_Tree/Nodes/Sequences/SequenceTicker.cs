/*
 * Coroutine steps for a sequence. Tick resumes at LastRunningNode, or starts at 0 when it is -1,
 * runs each remaining child to completion by forwarding its yields, and resets to -1 once all are
 * done. Transition forwards the current child's transition and also resets the index.
 */
using System;
using System.Collections;
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SequenceTicker<TInput> : AbsTicker<TInput>
    {

        public SequenceTicker()
        {
        }

        public override IEnumerator Tick(TInput input)
        {
            SequenceNode<TInput> sequenceNode = Node as SequenceNode<TInput>;
            if (sequenceNode.LastRunningNode == -1)
            {
                sequenceNode.LastRunningNode = 0;
            }
            // Children.Count is reread each pass: with 3 children the index runs 0, 1, 2 and the
            // loop ends at 3.
            while (sequenceNode.LastRunningNode < sequenceNode.Children.Count)
            {
                AbsNode<TInput> child = sequenceNode.GetChild(sequenceNode.LastRunningNode);
                IEnumerator e = child.Tick(input);
                while (e.MoveNext())
                    yield return e.Current;
                // Advanced only after the child's enumerator ends, so a coroutine dropped
                // mid-child leaves the index on that child for SequenceEvaluater and Transition.
                sequenceNode.LastRunningNode++;
            }
            sequenceNode.LastRunningNode = -1;
        }

        public override IEnumerator Transition(TInput input)
        {
            SequenceNode<TInput> sequenceNode = Node as SequenceNode<TInput>;
            if (sequenceNode.IsValid(sequenceNode.LastRunningNode))
            {
                AbsNode<TInput> child = sequenceNode.GetChild(sequenceNode.LastRunningNode);
                IEnumerator e = child.Transition(input);
                while (e.MoveNext())
                    yield return e.Current;
            }
            sequenceNode.LastRunningNode = -1;
        }

    }
}
