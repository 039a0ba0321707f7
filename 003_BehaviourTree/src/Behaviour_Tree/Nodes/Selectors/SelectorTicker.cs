/*
 * Coroutine steps for a selector. Tick copies the index picked during evaluation into
 * LastRunningNode, runs that child to the end by forwarding its yields, then clears it to -1.
 * Transition uses that same field to wind down a child still mid-run.
 */
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Ai.BehaviorTree.Nodes;
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SelectorTicker<TInput> : AbsTicker<TInput>
    {

        public SelectorTicker()
        {
        }

        public override IEnumerator Tick(TInput input)
        {
            SelectorNode<TInput> selectorNode = Node as SelectorNode<TInput>;
            selectorNode.LastRunningNode = selectorNode.CurrentSelectNode;
            // If IsValid rejects the index, Tick ends at once without running any child.
            if (selectorNode.IsValid(selectorNode.LastRunningNode))
            {
                AbsNode<TInput> child = selectorNode.GetChild(selectorNode.LastRunningNode);
                IEnumerator e = child.Tick(input);
                while (e.MoveNext())
                    yield return e.Current;
                // Reached only when the child's enumerator finishes; if the coroutine is dropped
                // midway the index stays set, which is how Transition finds the running child.
                selectorNode.LastRunningNode = -1;
            }
        }

        public override IEnumerator Transition(TInput input)
        {
            SelectorNode<TInput> selectorNode = Node as SelectorNode<TInput>;
            if (selectorNode.IsValid(selectorNode.LastRunningNode))
            {
                AbsNode<TInput> child = selectorNode.GetChild(selectorNode.LastRunningNode);
                IEnumerator e = child.Transition(input);
                while (e.MoveNext())
                    yield return e.Current;
            }
            // Cleared whether or not a child was running.
            selectorNode.LastRunningNode = -1;
        }

    }
}
