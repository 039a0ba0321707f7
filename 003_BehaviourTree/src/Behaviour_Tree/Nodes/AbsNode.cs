/*
 * A node pairs an evaluater, which answers whether it may run, with a ticker, whose coroutines do
 * the work: Tick while the node runs and Transition as the tree leaves it. The constructor
 * installs an EvaluaterTRUE and a TickerNONE, and each setter points the new object back at this
 * node, so assigning null throws a NullReferenceException.
 */
using System.Collections;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public enum NodeType
    {
        RootNode,
        SelectorNode,
        SequenceNode,
        DecoratorNode,
        ConditionNode,
        ActionNode
    }

    /// <summary>
    /// 节点: Evaluater判断能否运行, Ticker运行(协程).
    /// </summary>
    public abstract class AbsNode<TInput>
    {
        private AbsEvaluater<TInput> evaluater;
        private AbsTicker<TInput> ticker;
        private float weight = 1f;

        protected AbsNode()
        {
            // Going through the setters links the defaults to this node too.
            Evaluater = new EvaluaterTRUE<TInput>();
            Ticker = new TickerNONE<TInput>();
        }

        public AbsEvaluater<TInput> Evaluater
        {
            get { return evaluater; }
            set { evaluater = value; evaluater.Node = this; }
        }

        public AbsTicker<TInput> Ticker
        {
            get { return ticker; }
            set { ticker = value; ticker.Node = this; }
        }

        public float Weight { get { return weight; } set { weight = value; } }

        public bool Evaluate(TInput input)
        {
            return evaluater.Evaluate(input);
        }

        public IEnumerator Tick(TInput input)
        {
            return ticker.Tick(input);
        }

        public IEnumerator Transition(TInput input)
        {
            return ticker.Transition(input);
        }
    }
}
