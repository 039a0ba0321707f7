// Stand-in for UniRx (Reactive Extensions for Unity; no registry serves it): only what the game
// calls: MainThreadDispatcher.Post (runs on the next frame), Observable.EveryUpdate, Subject<T>.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public interface IObservable<T>
    {
        IDisposable Subscribe(Action<T> onNext);
    }

    public class Subject<T> : IObservable<T>
    {
        private readonly List<Action<T>> observers = new List<Action<T>>();
        public void OnNext(T value) { foreach (Action<T> o in observers.ToArray()) o(value); }
        public IDisposable Subscribe(Action<T> onNext)
        {
            observers.Add(onNext);
            return new Unsubscriber(() => observers.Remove(onNext));
        }
    }

    internal class Unsubscriber : IDisposable
    {
        private Action dispose;
        public Unsubscriber(Action dispose) { this.dispose = dispose; }
        public void Dispose() { if (dispose != null) dispose(); dispose = null; }
    }

    public class MainThreadDispatcher : MonoBehaviour
    {
        private static MainThreadDispatcher instance;
        private readonly List<Action> queue = new List<Action>();
        internal readonly Subject<long> update = new Subject<long>();

        internal static MainThreadDispatcher Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MainThreadDispatcher>();
                }
                return instance;
            }
        }

        public static void Post(Action action) { lock (Instance.queue) Instance.queue.Add(action); }

        void Update()
        {
            Action[] actions;
            lock (queue) { actions = queue.ToArray(); queue.Clear(); }
            foreach (Action a in actions) a();
            update.OnNext(Time.frameCount);
        }
    }

    public static class Observable
    {
        /// <summary>
        /// Every subscriber gets the shared Time.frameCount here, not UniRx's count that starts at
        /// 0 for each subscription.
        /// </summary>
        public static IObservable<long> EveryUpdate() { return MainThreadDispatcher.Instance.update; }
    }
}
