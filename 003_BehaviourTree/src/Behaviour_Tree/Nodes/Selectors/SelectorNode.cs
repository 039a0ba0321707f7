/*
 * Group node that runs one chosen child; CurrentSelectNode holds that index, starting at -1, and
 * Init pairs the node with SelectorEvaluater and SelectorTicker.
 */
using System.Collections.Generic;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SelectorNode<TInput> : AbsGroupNode<TInput>
    {
        protected int currentSelectNode = -1;
        public SelectorNode() { }
        public SelectorNode(params AbsNode<TInput>[] children) : base(children) { }
        public SelectorNode(List<AbsNode<TInput>> children) : base(children) { }
        protected override void Init()
        {
            Evaluater = new SelectorEvaluater<TInput>();
            Ticker = new SelectorTicker<TInput>();
        }

        public int CurrentSelectNode { get { return currentSelectNode; } set { currentSelectNode = value; } }
    }
}
