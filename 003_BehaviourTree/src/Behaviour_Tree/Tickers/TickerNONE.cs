/*
 * A ticker that does nothing: Tick and Transition each yield null once and then end, taking one
 * frame step apiece.
 */
using System.Collections;
using Jalrinor.Ai.BehaviorTree.Nodes;

namespace Jalrinor.Ai.BehaviorTree.Tickers
{
    public class TickerNONE<TInput> : AbsTicker<TInput>
    {

        public TickerNONE()
        {
        }

        public override IEnumerator Tick(TInput input)
        {
            yield return null;
        }

        public override IEnumerator Transition(TInput input)
        {
            yield return null;
        }
    }
}
