/*
 * Each frame, one coroutine evaluates the root selector against input and compares the leaf it
 * picks with the leaf now running. On a change it stops the running tick, waits for the old node's
 * Transition coroutine, then starts the chosen child's Tick. RunTick clears currentNode when a
 * tick ends, so the next frame starts a node afresh.
 */
using System;
using System.Collections;
using Jalrinor.Ai.BehaviorTree.Nodes;
using UnityEngine;

namespace Jalrinor.Ai.BehaviorTree
{
    /// <summary>
    /// 行为树: 每帧评估根节点, 选中的节点与正在运行的不同时, 先运行离开节点的Transition, 再运行新节点的Tick.
    /// </summary>
    public abstract class AbsBehaviorTree<TInput> : MonoBehaviour
    {
        /// <summary>状态协程yield它: 不等下一帧, 立即继续.</summary>
        public static readonly object SKIP = new object();

        protected SelectorNode<TInput> rootNode;
        public TInput input;
        public AbsNode<TInput> currentNode;
        public Coroutine currentTickCoroutine;
        public Coroutine currentTransitionCoroutine;
        public bool started;
        private Coroutine mainCoroutine;

        public virtual void Awake()
        {
            StartBt();
        }

        public void StartBt()
        {
            started = true;
            if (mainCoroutine == null || mainCoroutine.IsDone)
                mainCoroutine = StartCoroutine(Run());
        }

        public void StopBt()
        {
            started = false;
            StopCoroutine(mainCoroutine);
            StopCoroutine(currentTickCoroutine);
            StopCoroutine(currentTransitionCoroutine);
            mainCoroutine = null;
        }

        private IEnumerator Run()
        {
            while (true)
            {
                if (started && rootNode != null && rootNode.Evaluate(input))
                {
                    AbsNode<TInput> chosen = rootNode.GetChild(rootNode.CurrentSelectNode);
                    // Compares the leaf reached through CurrentSelectNode with the leaf reached
                    // through LastRunningNode, so a change of selection deeper in the tree counts
                    // as a switch too.
                    if (currentNode == null || Leaf(chosen, true) != Leaf(currentNode, false))
                    {
                        StopCoroutine(currentTickCoroutine);
                        currentTickCoroutine = null;
                        if (currentNode != null)
                        {
                            currentTransitionCoroutine = StartCoroutine(currentNode.Transition(input));
                            // The main loop waits here, so nothing is evaluated until the old node
                            // has finished leaving.
                            yield return currentTransitionCoroutine;
                            currentTransitionCoroutine = null;
                        }
                        currentNode = chosen;
                        currentTickCoroutine = StartCoroutine(RunTick(chosen));
                    }
                }
                yield return null;
            }
        }

        private IEnumerator RunTick(AbsNode<TInput> node)
        {
            IEnumerator e = node.Tick(input);
            // Stepping the enumerator by hand lets SKIP values be dropped, so the tick continues
            // in the same frame instead of waiting one.
            while (e.MoveNext())
            {
                if (e.Current != SKIP)
                    yield return e.Current;
            }
            // A newer node may have replaced this one during its tick, and only the node still
            // current clears the state.
            if (currentNode == node)
            {
                currentNode = null;
                currentTickCoroutine = null;
            }
        }

        // 选中(或正在运行)的叶节点: 选择节点按CurrentSelectNode(运行中按LastRunningNode), 其余组节点按LastRunningNode.
        private static AbsNode<TInput> Leaf(AbsNode<TInput> node, bool selected)
        {
            AbsGroupNode<TInput> group;
            while ((group = node as AbsGroupNode<TInput>) != null)
            {
                SelectorNode<TInput> selector = group as SelectorNode<TInput>;
                // A non-selector group that has not run yet (LastRunningNode -1) descends into
                // child 0, while an out-of-range selector index stops at the group, which is then
                // returned as the leaf.
                int index = selector != null ? (selected ? selector.CurrentSelectNode : selector.LastRunningNode) : Math.Max(group.LastRunningNode, 0);
                if (!group.IsValid(index))
                    break;
                node = group.GetChild(index);
            }
            return node;
        }
    }
}
