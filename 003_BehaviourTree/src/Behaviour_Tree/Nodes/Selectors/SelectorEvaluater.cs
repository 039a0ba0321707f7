using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Nodes;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SelectorEvaluater<TInput> : AbsEvaluater<TInput>
    {
        public SelectorEvaluater()
        {
        }

        public override bool Evaluate(TInput input)
        {
            SelectorNode<TInput> selectorNode = Node as SelectorNode<TInput>;
            selectorNode.CurrentSelectNode = 0;
            for (int i = 0; i < (Node as SelectorNode<TInput>).ChildrenCount; i++)
            {
                AbsNode<TInput> child = (Node as SelectorNode<TInput>).GetChild(i);
                if (child.Evaluate(input))
                {
                    return true;
                }
                selectorNode.CurrentSelectNode++;
            }
            return false;
        }

    }
}
