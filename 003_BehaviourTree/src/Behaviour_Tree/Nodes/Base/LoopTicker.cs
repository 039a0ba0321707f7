/*
 * Coroutine logic for LoopNode. Tick runs the children in order, forwarding every yielded value to
 * the caller, and repeats this while NeedLoop holds. Transition forwards only the first child's
 * transition and then resets the pass counter.
 */
using System.Collections;
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class LoopTicker<TInput> : AbsTicker<TInput>
    {

        public LoopTicker()
        {
        }

        public override IEnumerator Tick(TInput input)
        {
            LoopNode<TInput> loopNode = Node as LoopNode<TInput>;
            while (loopNode.NeedLoop())
            {
                for (int i = 0; i < loopNode.Children.Count; i++)
                {
                    AbsNode<TInput> child = loopNode.GetChild(i);
                    IEnumerator e = child.Tick(input);
                    while (e.MoveNext())
                        yield return e.Current;
                }
                // Counted after a whole pass, so a pass cut short is not counted.
                loopNode.CurrentLoopCount++;
            }
            // Resets the counter for the next run; with LOOP_INFINITE the loop never exits, so
            // this line is reached only for finite counts.
            loopNode.CurrentLoopCount = 0;
        }

        public override IEnumerator Transition(TInput input)
        {
            LoopNode<TInput> loopNode = Node as LoopNode<TInput>;
            IEnumerator e = loopNode.GetChild(0).Transition(input);
            while (e.MoveNext())
                yield return e.Current;
            loopNode.CurrentLoopCount = 0;
        }

    }
}
