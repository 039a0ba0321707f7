/*
 * Checks two NGUI behaviours in the test scene: a one-second TweenAlpha fade with its one finish
 * callback, and a simulated press and click on a slider object. The click reaches its state
 * component and an OnClick listener, and the slider then spins and comes to rest.
 */
using UnityEngine;
using Xunit;

public class NguiTests : Scene
{
    class ClickCounter : MonoBehaviour { public int clicks; void OnClick() { clicks++; } }

    [Fact]
    public void TweenAlphaFadesInOverItsDurationAndFinishesOnce()
    {
        GameObject go = new GameObject("fade");
        UISprite sprite = go.AddComponent<UISprite>();
        TweenAlpha tween = go.AddComponent<TweenAlpha>();
        int finished = 0;
        EventDelegate.Add(tween.onFinished, () => finished++);
        tween.from = 0f; tween.to = 1f; tween.duration = 1f;
        tween.ResetToBeginning();
        Assert.Equal(0f, sprite.alpha);
        // With a 1 s duration, 15 frames landing at 0.4 to 0.6 alpha fits steps of about 1/30 s.
        // The next 20 frames pass the end, and the tween disables itself.
        Frames(15);
        Assert.InRange(sprite.alpha, 0.4f, 0.6f);
        Frames(20);
        Assert.Equal(1f, sprite.alpha);
        Assert.False(tween.enabled);
        // Extra frames must not fire onFinished a second time.
        Frames(10);
        Assert.Equal(1, finished);
    }

    [Fact]
    public void ClickReachesComponentsAndListenersOfTheNamedObject()
    {
        GameObject wheel = new GameObject("slyder");
        wheel.AddComponent<UISlyder>();
        UIStateInfo state = wheel.AddComponent<UIStateInfo>();
        ClickCounter counter = wheel.AddComponent<ClickCounter>();
        Frames(1);
        // Press sets isPressed, and the click clears it and delivers exactly one OnClick.
        UICamera.Press(GameObject.Find("slyder"), true);
        Assert.True(state.isPressed);
        UICamera.Click(GameObject.Find("slyder"));
        Assert.False(state.isPressed);
        Assert.Equal(1, counter.clicks);
        Frames(30);
        // The click starts the wheel turning. After 1200 more frames it no longer moves, and it
        // rests within 5 degrees of 22.5 in each 45 degree step.
        Assert.NotEqual(0f, wheel.transform.localEulerAngles.z);
        Frames(30 * 40);
        float z = wheel.transform.localEulerAngles.z;
        Frames(1);
        Assert.Equal(z, wheel.transform.localEulerAngles.z);
        Assert.InRange(Mathf.Repeat(z, 45f), 22.5f - 5f, 22.5f + 5f);
    }
}
