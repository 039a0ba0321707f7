/*
 * Abstract group node that keeps counters for finished children and a target finish count; no
 * behaviour here.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
  public abstract class ParallelNode<TInput> : AbsGroupNode<TInput>
  {

    protected int finishedChildCount; //完成了逻辑判断的子节点的数量
    protected int targetFinishedChildCount;
    protected ParallelNode()
    {
    }

  }
}
