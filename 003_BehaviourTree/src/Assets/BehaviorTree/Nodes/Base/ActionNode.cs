/*
 * A leaf node whose constructors fill in whichever part is not given. A missing evaluater becomes
 * EvaluaterTRUE and a missing ticker becomes TickerNONE.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class ActionNode<TInput> : AbsNode<TInput>
    {
        public ActionNode() : this(new EvaluaterTRUE<TInput>(), new TickerNONE<TInput>()) { }

        public ActionNode(AbsEvaluater<TInput> evaluater) : this(evaluater, new TickerNONE<TInput>()) { }

        public ActionNode(AbsTicker<TInput> ticker) : this(new EvaluaterTRUE<TInput>(), ticker) { }

        /// <summary>
        /// The other constructors chain here, and both arguments are stored as given.
        /// </summary>
        public ActionNode(AbsEvaluater<TInput> evaluater, AbsTicker<TInput> ticker)
        {
            Evaluater = evaluater;
            Ticker = ticker;
        }

    }
}
