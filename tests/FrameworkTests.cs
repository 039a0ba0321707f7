/*
 * Exercises the framework's UI state stack, UI events, toasts, AOP interception, the event bus,
 * task queues, delayed handlers and message switching through the scene's frames. Almost every
 * check reads the shared record list, which callbacks, handlers and tasks append to, so assertions
 * compare the exact order of side effects. Timing checks assume 30 frames per second, so a
 * one-second delay spans 30 frames. Some tests reach the same singleton through two namespaces and
 * expect one shared instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using Jalrinor.Aop;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Tasks;
using Jalrinor.UI;
using UnityEngine;
using Xunit;

public class FrameworkTests : Scene
{
    /// <summary>
    /// Static so that nested states, handlers and tasks can append without holding a reference.
    /// xUnit builds a fresh instance for each test, so the constructor empties it before every
    /// test.
    /// </summary>
    static readonly List<string> record = new List<string>();
    public FrameworkTests() { record.Clear(); }

    class TestState : AbsNormalUIState
    {
        readonly string key;
        public TestState(string key) { this.key = key; }
        public override string Key() { return key; }
        /// <summary>
        /// Each transition callback logs its kind and key, so tests can assert which state heard
        /// what and in what order.
        /// </summary>
        public override void Usurp(AbsUIState state, params object[] messages) { record.Add("usurp:" + key); }
        public override void Usurped(AbsUIState state, params object[] messages) { record.Add("usurped:" + key); }
        public override void Suppress(AbsUIState state, params object[] messages) { record.Add("suppress:" + key); }
        public override void Suppressed(AbsUIState state, params object[] messages) { record.Add("suppressed:" + key); }
    }

    class TestUIManager : AbsUIManager<TestUIManager>
    {
        public override void Init()
        {
            uiStates = new Dictionary<string, AbsUIState>();
            // Init fills the manager's table with three states keyed A, B and C, which the Next
            // and Get calls look up.
            foreach (string key in new[] { "A", "B", "C" }) uiStates[key] = new TestState(key);
        }
    }

    [Fact]
    public void UIManagerSwitchesForwardAndBackWithEscape()
    {
        var manager = SingletonScript<TestUIManager>.Instance;
        manager.Next("A"); manager.Next("B"); manager.Next("C");
        // Each Next pushes a state, so C remembers B as the state it came from.
        Assert.Same(manager.Get("B"), manager.Get("C").LastState);
        record.Clear();
        // Escape plus two frames is expected to notify C as suppressed and then B as suppress, in
        // that order, leaving B current; Last steps back once more to A.
        Input.PressKey(KeyCode.Escape);
        Frames(2);
        Assert.Equal(new[] { "suppressed:C", "suppress:B" }, record);
        Assert.Equal("B", manager.currentStateName);
        manager.Last();
        Assert.Equal("A", manager.currentStateName);
    }

    [Fact]
    public void UIEventPressAndClickReachListenersAndShowPanelActivatesAHiddenPanel()
    {
        var panel = new GameObject("panel_shop");
        new GameObject("child").transform.parent = panel.transform;
        // The panel and its child both start hidden; a ShowPanel click valued "panel_shop" is
        // expected to find the panel by that name and make the child active in hierarchy.
        panel.SetActiveRecursively(false);
        var button = new GameObject("btn").AddComponent<UIEvent>();
        button.uiAction = UIAction.ShowPanel;
        button.actionValue = "panel_shop";
        GameObject pressed = null;
        UIActionHandler.Instance.onPressed += (go, down) => pressed = down ? go : null;
        button.SendMessage("OnPress", true);
        Assert.Same(button.gameObject, pressed);
        button.SendMessage("OnClick");
        Assert.True(panel.transform.GetChild(0).gameObject.activeInHierarchy);

        // This listener returns true; the later HidePanel click still leaves the panel active, so
        // a true return is expected to replace the built-in action while the listener still
        // receives actionValue.
        UIActionHandler.Instance.onHandleAction += (action, value, e) => { record.Add(value); return true; };
        button.uiAction = UIAction.HidePanel;
        button.SendMessage("OnClick");
        Assert.True(panel.activeSelf);
        Assert.Equal(new[] { "panel_shop" }, record);
    }

    class LabelToaster : UIToaster
    {
        public string shown;
        public override void OnShow(UIToastEvent e) { shown = e.content; }
        public override void OnHide(UIToastEvent e) { shown = null; }
    }

    [Fact]
    public void ToastsQueueAndEachShowsForShowTime()
    {
        // shown mirrors the last OnShow or OnHide, and both instance accessors are expected to
        // resolve to this object.
        var toaster = new GameObject("toaster").AddComponent<LabelToaster>();
        SingletonScript<UIToaster>.Instance.Toast("one");
        UIToaster.Instance.Toast("two");
        // Timeline: "one" shows from frame 2 through 60, "two" by 64, nothing by 128; a Now toast
        // posted 30 frames after "three" is queued is expected to take over within 2 frames, last
        // past 42 frames and be gone by 72.
        Frames(2);
        Assert.Equal("one", toaster.shown);
        Frames(58);
        Assert.Equal("one", toaster.shown);
        Frames(4);
        Assert.Equal("two", toaster.shown);
        Frames(64);
        Assert.Null(toaster.shown);
        UIToaster.Instance.Toast("three");
        Frames(30);
        EventManager.Instance.Post(new UIToaster.UIToastEvent { content = "now", toastType = UIToaster.UIToastType.Now });
        Frames(2);
        Assert.Equal("now", toaster.shown);
        Frames(40);
        Assert.Equal("now", toaster.shown);
        Frames(30);
        Assert.Null(toaster.shown);
    }

    public class RecordHandler : IMessageHandler
    {
        public void SyncPreprocess(IMessage msg) { record.Add("before:" + msg.Properties["__MethodName"]); }
        public void SyncPostprocess(IMessage msg, ref IMessage retMsg) { record.Add("after:" + msg.Properties["__MethodName"]); }
        public void AyncPreprocess(IMessage msg) { }
        public void AyncPostprocess(IMessage msg, ref IMessageCtrl ctrl) { }
    }

    /// <summary>Reads two attribute types on the same set call, as a pref and a flurry aspect would.</summary>
    public class AttributeHandler : IMessageHandler
    {
        public void SyncPreprocess(IMessage msg) { }
        /// <summary>
        /// Acts only on property setters. A set of Tutorial carries both attributes, so it records
        /// the pref key and hands the new value, argument 0, to the flurry attribute's LogEvent.
        /// </summary>
        public void SyncPostprocess(IMessage msg, ref IMessage retMsg)
        {
            if (!AopAttributeHelper.IsSetMethod(msg)) return;
            var pref = AopAttributeHelper.GetAttr<AopPrefAttribute>((IMethodCallMessage)msg);
            if (pref != null) record.Add("pref:" + pref.Key);
            var flurry = AopAttributeHelper.GetAttr<AopFlurryAttribute>((IMethodCallMessage)msg);
            if (flurry != null) flurry.LogEvent(((IMethodCallMessage)msg).GetArg(0));
        }
        public void AyncPreprocess(IMessage msg) { }
        public void AyncPostprocess(IMessage msg, ref IMessageCtrl ctrl) { }
    }

    [Serializable]
    public class Loadout { public string weapon = "M4"; public string skill; }

    /// <summary>
    /// Listed handlers run in this order around each call, which is why before and after records
    /// wrap the method body.
    /// </summary>
    [AopClass(MessageHandlerTypes = new[] { typeof(RecordHandler), typeof(AttributeHandler) })]
    public class Intercepted : ContextBoundObject
    {
        public int Twice(int x) { record.Add("body"); return 2 * x; }
        [AopPref(Key = "tutorial"), AopFlurryBool(Key = "tutorial", LogOnce = true)]
        public bool Tutorial { get; set; }
        [AopFlurryClass(Key = "loadout")]
        public Loadout Gear { get; set; }
    }

    [Fact]
    public void AopRunsTheHandlerHooksAroundEachCall()
    {
        var target = new Intercepted();
        record.Clear();
        Assert.Equal(6, target.Twice(3));
        Assert.Equal(new[] { "before:Twice", "body", "after:Twice" }, record);
        // Reads the helper's private static attribute cache. Its size is taken after the first
        // Tutorial set and must not grow on later sets, so lookups for the same setter are
        // expected to hit the cache.
        var cached = (ICollection)typeof(AopAttributeHelper).GetField("sAttrDict", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        target.Tutorial = true;
        int size = cached.Count;
        target.Tutorial = false;
        target.Tutorial = true;
        Assert.Equal(size, cached.Count);
        // All three sets record the pref key, but LogOnce allows a single flurry line; Loadout
        // then logs each field, the null skill as an empty value.
        Assert.Equal(3, record.FindAll(r => r == "pref:tutorial").Count);
        target.Gear = new Loadout();
        Assert.Equal(new[] { "[Flurry] tutorial tutorial=True", "[Flurry] loadout weapon=M4,skill=" }, log.FindAll(l => l.StartsWith("[Flurry] ")));
    }

    [Fact]
    public void AopFlurryIntLogsTheBucketOfTheFirstBoundAboveTheValue()
    {
        // Worked buckets: 5 is below 10 → "10-"; 20's first bound above is 50 → "10~50"; 60 →
        // "50~100"; 150 is above every bound → "100+".
        var kills = new AopFlurryIntAttribute { Key = "kills", Range = new[] { 10, 50, 100 } };
        kills.LogEvent(5);
        kills.LogEvent(20);
        kills.LogEvent(60);
        kills.LogEvent(150);
        Assert.Equal(new[] { "[Flurry] kills kills=10-", "[Flurry] kills kills=10~50", "[Flurry] kills kills=50~100", "[Flurry] kills kills=100+" }, log.FindAll(l => l.StartsWith("[Flurry] kills ")));
    }

    class OtherEvent : IEvent { }

    [Fact]
    public void EventManagerDeliversByTypeAndSharesOneBusUnderBothNames()
    {
        var toasts = new List<UIToaster.UIToastEvent>();
        // Registers and posts under different names, so the listener fires only if both reach one
        // bus. OtherEvent is not delivered, and the post after Unregister is not either, so
        // exactly one toast arrives.
        Action<UIToaster.UIToastEvent> listener = toasts.Add;
        EventManager.Instance.Register(listener);
        Yx.Events.EventManager.Instance.Post(new OtherEvent());
        Yx.Events.EventManager.Instance.Post(new UIToaster.UIToastEvent());
        EventManager.Instance.Unregister(listener);
        EventManager.Instance.Post(new UIToaster.UIToastEvent());
        Assert.Single(toasts);
    }

    class Step : AbsCoroutineTask
    {
        readonly string name;
        public Step(string name) { this.name = name; }
        public override IEnumerator OnProccess()
        {
            record.Add("start:" + name);
            // Half a second is 15 frames at the 30 frames per second these tests assume.
            yield return new WaitForSeconds(0.5f);
            record.Add("end:" + name);
        }
    }

    class Stuck : AbsTask
    {
        /// <summary>
        /// Never calls onStart or onFinish, so the task queued behind it in the same submission
        /// never starts.
        /// </summary>
        public override void Proccess(Action<ITask> onStart, Action<ITask> onFinish) { record.Add("stuck"); }
    }

    [Fact]
    public void TaskManagerRunsEachSubmissionInOrderAndAStuckTaskBlocksNoOther()
    {
        TaskManager.Instance.Submit(new Stuck(), new Step("never"));
        Yx.Tasks.TaskManager.Instance.Submit(new Step("a"), new Step("b"));
        // After 10 frames, a has started but is still waiting. By frame 40, a and then b have each
        // waited their 15 frames in order, while the stuck submission still holds "never" back.
        Frames(10);
        Assert.Equal(new[] { "stuck", "start:a" }, record);
        Frames(30);
        Assert.Equal(new[] { "stuck", "start:a", "end:a", "start:b", "end:b" }, record);
    }

    [Fact]
    public void HandleDelayFiresAfterTheDelayInFrameTime()
    {
        bool fired = false;
        // A delay of 1 is one second, 30 frames: not fired after 29, fired by 31.
        SingletonScript<Handler>.Instance.HandleDelay(_ => fired = true, 1);
        Frames(29);
        Assert.False(fired);
        Frames(2);
        Assert.True(fired);
    }

    [Fact]
    public void SwitchMessageRunsOnlyTheFirstCaseOfItsKeyAndMessageTypes()
    {
        // The message is Aimed with arguments 3 and "x". The string case does not match, since
        // record stays empty, and Hitted is a different key. The int-to-bool case is the first
        // match and yields true, so the int,string case after it is skipped.
        var result = ShooterMessageHelper.OnMessage<bool>(Jalrinor.Shooter.Messages.MessageType.Aimed, 3, "x")
            .Case<string>(Jalrinor.Shooter.Messages.MessageType.Aimed, s => record.Add("string first"))
            .Case(Jalrinor.Shooter.Messages.MessageType.Hitted, () => false)
            .Case<int, bool>(Jalrinor.Shooter.Messages.MessageType.Aimed, i => i == 3)
            .Case<int, string>(Jalrinor.Shooter.Messages.MessageType.Aimed, (i, s) => record.Add(s + i))
            .result;
        Assert.True(result);
        Assert.Empty(record);
        // A null message matches no typed case, so only Default runs.
        ShooterMessageHelper.OnType(null).Case<int>(i => record.Add("int")).Default(() => record.Add("default"));
        Assert.Equal("default", record[0]);
    }
}
