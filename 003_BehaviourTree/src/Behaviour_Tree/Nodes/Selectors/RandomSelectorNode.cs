/*
 * Picks one child at random, with chances proportional to each child's Weight. Init installs the
 * random selector evaluater and the selector ticker. RandomNode builds a running total of the
 * weights and draws a float up to that total. MapWeight turns the draw into an index.
 */
using System;
using System.Collections.Generic;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using UnityEngine;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    /// <summary>
    /// 随机选取1个节点运行,根据每个节点权重来计算.
    /// </summary>
    public class RandomSelectorNode<TInput> : SelectorNode<TInput>
    {
        public RandomSelectorNode() { }
        public RandomSelectorNode(params AbsNode<TInput>[] children) : base(children) { }
        public RandomSelectorNode(List<AbsNode<TInput>> children) : base(children) { }
        protected override void Init()
        {
            this.Evaluater = new RandomSelectorEvaluater<TInput>();
            this.Ticker = new SelectorTicker<TInput>();
        }

        public int RandomNode()
        {
            int index = 0;

            // 加和元素的总权重
            float totalWeight = 0f;
            float[] weightMap = new float[ChildrenCount];
            for (int i = 0; i < ChildrenCount; i++)
            {
                AbsNode<TInput> child = GetChild(i);
                totalWeight += child.Weight;
                weightMap[index] = child.Weight;
                if (index > 0)
                {
                    weightMap[index] += weightMap[index - 1];
                }
                index++;
            }
            index = 0;
            float randomWeight = UnityEngine.Random.Range(0f, totalWeight);

            return MapWeight(randomWeight, weightMap);
        }

        /// <summary>
        /// Returns the first index whose running total exceeds the draw. With weights 1, 2 and 3
        /// the map is 1, 3, 6, and a draw of 2.5 yields index 1. The second test catches a draw
        /// equal to the total, which Unity's inclusive Range can return. With no children the map
        /// is empty and -1 comes back.
        /// </summary>
        protected int MapWeight(float randomWeight, float[] weightMap)
        {
            for (int i = 0; i < weightMap.Length; i++)
            {
                if (weightMap[i] > randomWeight || weightMap[i] >= weightMap[weightMap.Length - 1])
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
