/*
 * Turns a NodeType into a new node with no children; any value not listed gives null, so callers
 * must check the result.
 */
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class NodeFactory
    {

        public NodeFactory()
        {
        }

        public static AbsNode<TInput> NewNode<TInput>(NodeType nodeType)
        {
            switch (nodeType)
            {
                // A root is built as a plain selector, the same as SelectorNode.
                case NodeType.RootNode: return new SelectorNode<TInput>();
                case NodeType.SelectorNode: return new SelectorNode<TInput>();
                case NodeType.SequenceNode: return new SequenceNode<TInput>();
                case NodeType.DecoratorNode: return new DecoratorNode<TInput>();
                case NodeType.ConditionNode: return new ConditionNode<TInput>();
                case NodeType.ActionNode: return new ActionNode<TInput>();
            }
            return null;
        }
    }
}
