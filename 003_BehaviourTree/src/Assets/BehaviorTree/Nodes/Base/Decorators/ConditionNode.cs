/*
 * Declares a node type that adds no members to AbsNode and sets nothing on construction.
 */
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
	public class ConditionNode<TInput> : AbsNode<TInput>
	{
		public ConditionNode()
		{
		}
	}
}
