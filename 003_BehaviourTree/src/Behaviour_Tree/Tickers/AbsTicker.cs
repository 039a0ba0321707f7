/*
 * Base for objects that run a node as a coroutine: Tick does the work, Transition winds it down.
 */
using System.Collections;
using Jalrinor.Ai.BehaviorTree.Nodes;

namespace Jalrinor.Ai.BehaviorTree.Tickers
{
    public abstract class AbsTicker<TInput>
    {

        private AbsNode<TInput> node;
        protected AbsTicker() { }
        public AbsNode<TInput> Node { get { return this.node; } set { this.node = value; } }

        /// <summary>
        /// The ticker is a plain class, so coroutines are started on the Handler singleton.
        /// </summary>
        protected UnityEngine.Coroutine StartCoroutine(IEnumerator routine) { return Jalrinor.Cs.SingletonScript<Handler>.Instance.StartCoroutine(routine); }

        public abstract IEnumerator Tick(TInput input);
        public abstract IEnumerator Transition(TInput input);

    }
}
