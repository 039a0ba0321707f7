// Stand-in for UnityEngine.MonoBehaviour and its coroutines: the lifecycle messages are found by
// name (any access level) and called as Unity calls them; coroutines are stepped by PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        private bool awoken, started, onEnableCalled;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        /// <summary>
        /// This stub only stores the value, unlike Unity, where false skips the layout pass of
        /// OnGUI.
        /// </summary>
        public bool useGUILayout { get; set; }

        internal override void Activate()
        {
            if (destroyed) return;
            if (!awoken)
            {
                awoken = true;
                PlayerLoop.Register(this);
                Call("Awake");
            }
            if (enabled && !onEnableCalled && !destroyed && gameObject.activeInHierarchy)
            {
                onEnableCalled = true;
                Call("OnEnable");
            }
        }
        internal override void Deactivate()
        {
            StopAllCoroutines();
            if (onEnableCalled) { onEnableCalled = false; Call("OnDisable"); }
        }
        internal override void OnEnabledChanged()
        {
            if (gameObject == null || !gameObject.activeInHierarchy) return;
            if (enabled) Activate();
            else if (onEnableCalled) { onEnableCalled = false; Call("OnDisable"); }
        }
        internal override void ResetClone(GameObject owner)
        {
            base.ResetClone(owner);
            awoken = started = onEnableCalled = false;
            coroutines = new List<Coroutine>();
            cancelled = new HashSet<string>();
        }
        internal override void Teardown(bool wasActive)
        {
            if (wasActive) Deactivate();
            StopAllCoroutines();
            if (awoken) Call("OnDestroy");
            base.Teardown(wasActive);
        }
        internal bool ShouldUpdate { get { return !destroyed && enabled && onEnableCalled && gameObject.activeInHierarchy; } }
        internal void RunStart()
        {
            if (started || !ShouldUpdate) return;
            started = true;
            object r = CallFor("Start");
            if (r is IEnumerator) StartCoroutine((IEnumerator)r);
        }
        internal bool Started { get { return started; } }

        private static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount && !m.ContainsGenericParameters);
            return methodCache[key] = found;
        }
        internal void Call(string message) { CallFor(message); }
        internal object CallFor(string message)
        {
            MethodInfo m = FindMethod(GetType(), message, 0);
            if (m == null) return null;
            try { return m.Invoke(this, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }
        internal bool Invoke(string methodName, object value)
        {
            MethodInfo m = FindMethod(GetType(), methodName, value == null ? 0 : 1);
            object[] args = value == null ? null : new[] { value };
            if (m == null) { m = FindMethod(GetType(), methodName, value == null ? 1 : 0); args = value == null ? new object[1] : null; }
            if (m == null) return false;
            try
            {
                object r = m.Invoke(this, args);
                if (r is IEnumerator && gameObject.activeInHierarchy) StartCoroutine((IEnumerator)r);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, null);
            coroutines.Add(c);
            c.Step();
            return c;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = FindMethod(GetType(), methodName, value == null ? 0 : 1) ?? FindMethod(GetType(), methodName, 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            IEnumerator routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            if (gameObject == null || !gameObject.activeInHierarchy) return StartCoroutine(routine);
            Coroutine c = new Coroutine(this, routine, methodName);
            coroutines.Add(c);
            c.Step();
            return c;
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in coroutines.ToArray()) if (c.Root == routine) c.Stop(); }
        public void StopCoroutine(string methodName) { foreach (Coroutine c in coroutines.ToArray()) if (c.MethodName == methodName) c.Stop(); }
        public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.Delay(time, () => { if (!destroyed && gameObject.activeInHierarchy) Invoke(methodName, null); });
        }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Action repeat = null;
            repeat = () =>
            {
                if (destroyed || cancelled.Contains(methodName)) { cancelled.Remove(methodName); return; }
                if (gameObject.activeInHierarchy) Invoke(methodName, null);
                PlayerLoop.Delay(repeatRate, repeat);
            };
            cancelled.Remove(methodName);
            PlayerLoop.Delay(time, repeat);
        }
        private HashSet<string> cancelled = new HashSet<string>();
        /// <summary>
        /// Only an InvokeRepeating loop checks this set, so a pending Invoke(name, time) still
        /// runs, unlike Unity, where CancelInvoke also cancels delayed Invoke calls.
        /// </summary>
        public void CancelInvoke(string methodName) { cancelled.Add(methodName); }
        public static void print(object message) { Debug.Log(message); }
    }

    public partial class YieldInstruction { }
    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed partial class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }
    public sealed partial class WaitForEndOfFrame : YieldInstruction { }
    public sealed partial class WaitForFixedUpdate : YieldInstruction { }
    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public partial class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }

    /// <summary>A running coroutine: a stack of nested enumerators and what it waits for.</summary>
    public sealed partial class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly IEnumerator Root;
        internal readonly string MethodName;
        private Func<bool> waitUntil;
        internal bool endOfFrame;
        public bool IsDone { get; private set; }

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            Root = routine;
            MethodName = methodName;
            stack.Push(routine);
        }
        internal void Stop() { IsDone = true; stack.Clear(); owner.coroutines.Remove(this); }
        internal bool Ready(bool atEndOfFrame)
        {
            if (IsDone || endOfFrame != atEndOfFrame) return false;
            return waitUntil == null || waitUntil();
        }

        internal void Step()
        {
            waitUntil = null;
            endOfFrame = false;
            while (!IsDone && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (IsDone) return;
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator && !(y is CustomYieldInstruction)) { stack.Push((IEnumerator)y); continue; }
                Wait(y);
                return;
            }
            if (!IsDone) Stop();
        }
        /// <summary>
        /// WaitForFixedUpdate has no case of its own in this stub and waits one frame like null,
        /// unlike Unity, which resumes after the next FixedUpdate.
        /// </summary>
        private void Wait(object y)
        {
            if (y is WaitForSeconds)
            {
                float until = Time.time + ((WaitForSeconds)y).seconds;
                waitUntil = () => Time.time >= until;
            }
            else if (y is WaitForSecondsRealtime)
            {
                float until = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)y).seconds;
                waitUntil = () => Time.realtimeSinceStartup >= until;
            }
            else if (y is WaitForEndOfFrame) endOfFrame = true;
            else if (y is Coroutine) { Coroutine c = (Coroutine)y; waitUntil = () => c.IsDone; }
            else if (y is AsyncOperation) { AsyncOperation op = (AsyncOperation)y; waitUntil = () => op.isDone; }
            else if (y is CustomYieldInstruction) { CustomYieldInstruction c = (CustomYieldInstruction)y; waitUntil = () => !c.keepWaiting; }
            else { int frame = Time.frameCount; waitUntil = () => Time.frameCount > frame; }
        }
    }
}
