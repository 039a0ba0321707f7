/*
 * Group node that runs its children in order; SequenceEvaluater and SequenceTicker share the
 * inherited LastRunningNode to remember the step in progress.
 */
using System.Collections.Generic;
using Jalrinor.Ai.BehaviorTree.Nodes;
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SequenceNode<TInput> : AbsGroupNode<TInput>
    {
        public SequenceNode() { }

        public SequenceNode(params AbsNode<TInput>[] children) : base(children) { }

        public SequenceNode(List<AbsNode<TInput>> children) : base(children) { }

        protected override void Init()
        {
            Evaluater = new SequenceEvaluater<TInput>();
            Ticker = new SequenceTicker<TInput>();
        }
    }
}
