/*
 * Group node limited to one child, whose evaluation is handed to that child through the
 * DecoratorEvaluater installed in Init.
 */
using System.Collections.Generic;
using Jalrinor.Ai.BehaviorTree.Evaluaters;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class DecoratorNode<TInput> : AbsGroupNode<TInput>
    {
        public DecoratorNode() {}

        public DecoratorNode(params AbsNode<TInput>[] childs) : base(childs) {}

        public DecoratorNode(List<AbsNode<TInput>> childs) : base(childs) {}

        protected override void Init()
        {
            MaxChildCount = 1;
            Evaluater = new DecoratorEvaluater<TInput>();
        }
    }
}
