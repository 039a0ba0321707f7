// Stand-in for NGUI's event plumbing (the UI library no registry serves): EventDelegate lists,
// UIEventListener's delegates, and UICamera's notifications (sent as Unity's SendMessage sends), entered by the stand-in's own
// UICamera.Click/Press/Drag in place of the touches NGUI's camera would raycast.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public partial class EventDelegate
{
    public delegate void Callback();
    private readonly Callback callback;
    public bool oneShot;

    public EventDelegate(Callback call) { callback = call; }
    public void Execute() { if (callback != null) callback(); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        foreach (EventDelegate d in list)
            if (d.callback == callback) { d.oneShot &= oneShot; return d; }
        EventDelegate ed = new EventDelegate(callback);
        ed.oneShot = oneShot;
        list.Add(ed);
        return ed;
    }

    /// <summary>Runs every delegate of the list once, dropping the one-shot ones.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray())
        {
            if (d.oneShot) list.Remove(d);
            d.Execute();
        }
    }
}

/// <summary>Added to a GameObject on demand; NGUI's notifications reach it as messages.</summary>
public partial class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

public static partial class UICamera
{
    // As Unity's SendMessage: each component's method of that name taking the argument, or none.
    static void Notify(GameObject go, string message, object arg)
    {
        if (go == null || !go.activeInHierarchy) return;
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = MonoBehaviour.FindMethod(mb.GetType(), message, arg == null ? 0 : 1);
            try { if (m != null) m.Invoke(mb, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    public static void Press(GameObject go, bool pressed) { Notify(go, "OnPress", pressed); }
    public static void Drag(GameObject go, Vector2 delta) { Notify(go, "OnDrag", delta); }

    /// <summary>A tap: pressed, released, then clicked, as NGUI sends them.</summary>
    public static void Click(GameObject go)
    {
        Press(go, true);
        Press(go, false);
        Notify(go, "OnClick", null);
    }
}
