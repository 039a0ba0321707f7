/*
 * Decides whether a node may run for an input. AbsNode links each evaluater back to its node when
 * one is assigned, and EvaluaterTRUE, the default, always answers true.
 */
using Jalrinor.Ai.BehaviorTree.Nodes;

namespace Jalrinor.Ai.BehaviorTree.Evaluaters
{
    public abstract class AbsEvaluater<TInput>
    {
        private AbsNode<TInput> node;
        protected AbsEvaluater() { }
        public AbsNode<TInput> Node { get { return this.node; } set { this.node = value; } }

        public abstract bool Evaluate(TInput input);
    }

    public class EvaluaterTRUE<TInput> : AbsEvaluater<TInput>
    {
        public EvaluaterTRUE()
        {
        }

        public override bool Evaluate(TInput input)
        {
            return true;
        }
    }
}
