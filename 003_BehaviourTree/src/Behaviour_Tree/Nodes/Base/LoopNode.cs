/*
 * Group node that repeats its single child a set number of times, or forever when the count is
 * LOOP_INFINITE. LoopCount is the target and CurrentLoopCount the passes run so far; LoopTicker
 * asks NeedLoop before each pass, advances the counter after it and resets it at the end.
 */
using System.Collections.Generic;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    //Loop指定次数， -1则无限循环
    public class LoopNode<TInput> : AbsGroupNode<TInput>
    {
        public const int LOOP_INFINITE = -1;
        protected int loopCount;
        protected int currentLoopCount;
        public LoopNode() {}

        public LoopNode(params AbsNode<TInput>[] children) : base(children){}

        public LoopNode(List<AbsNode<TInput>> children) : base(children){}

        public int LoopCount { get { return loopCount; } set { loopCount = value; } }
        public int CurrentLoopCount { get { return currentLoopCount; } set { currentLoopCount = value; } }

        protected override void Init()
        {
            this.MaxChildCount = 1;
            this.Evaluater = new LoopEvaluater<TInput>();
            this.Ticker = new LoopTicker<TInput>();
            CheckMax();
        }

        public bool IsInfinite()
        {
            return loopCount == LOOP_INFINITE;
        }

        /// <summary>
        /// True while infinite or while fewer passes have run than the target: with LoopCount 3 it
        /// allows passes at counts 0, 1 and 2 and stops at 3; 0 or a negative other than -1 allows
        /// none.
        /// </summary>
        public bool NeedLoop()
        {
            if (IsInfinite()
               || currentLoopCount < loopCount)
            {
                return true;
            }
            return false;
        }

    }
}
