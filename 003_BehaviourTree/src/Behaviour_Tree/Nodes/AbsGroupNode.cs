/*
 * Base for nodes with an ordered child list, a LastRunningNode index that starts at -1, and a
 * child cap, where a negative MaxChildCount means no cap. Init is called from the base constructor
 * after any given children are added and before a subclass's constructor body runs. A cap set
 * there trims nothing until CheckMax is called.
 */
using System.Collections.Generic;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    /// <summary>
    /// 有子节点的节点. MaxChildCount小于0则不限数量.
    /// </summary>
    public abstract class AbsGroupNode<TInput> : AbsNode<TInput>
    {
        private readonly List<AbsNode<TInput>> children = new List<AbsNode<TInput>>();
        private int lastRunningNode = -1;
        private int maxChildCount = -1;

        protected AbsGroupNode()
        {
            Init();
        }

        protected AbsGroupNode(params AbsNode<TInput>[] children) : this(new List<AbsNode<TInput>>(children)) { }

        protected AbsGroupNode(List<AbsNode<TInput>> children)
        {
            this.children.AddRange(children);
            Init();
        }

        protected abstract void Init();

        public List<AbsNode<TInput>> Children { get { return children; } }
        public int ChildrenCount { get { return children.Count; } }
        public int LastRunningNode { get { return lastRunningNode; } set { lastRunningNode = value; } }
        public int MaxChildCount { get { return maxChildCount; } set { maxChildCount = value; } }

        public AbsNode<TInput> GetChild(int index)
        {
            return children[index];
        }

        public bool IsValid(int index)
        {
            return index >= 0 && index < children.Count;
        }

        public void CheckMax()
        {
            if (maxChildCount >= 0 && children.Count > maxChildCount)
                children.RemoveRange(maxChildCount, children.Count - maxChildCount);
        }

        public void AddChild(AbsNode<TInput> child)
        {
            // A child past the cap is dropped without any error.
            if (maxChildCount < 0 || children.Count < maxChildCount)
                children.Add(child);
        }
    }
}
