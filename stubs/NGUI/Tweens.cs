// Stand-in for NGUI's tweens (the UI library no registry serves): a UITweener moves its factor
// 0..1 over duration in Update (unscaled time unless ignoreTimeScale is off) and hands it to the
// subclass's OnUpdate; a Once tween disables itself at its end and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract partial class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    /// <summary>
    /// Left null here, so Sample passes the factor through unshaped, whereas NGUI gives a new tween
    /// a default eased curve.
    /// </summary>
    public AnimationCurve animationCurve;
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private bool mStarted;
    private float mStartTime, mFactor, mDirection = 1f;

    protected virtual void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float time = ignoreTimeScale ? Time.unscaledTime : Time.time;
        if (!mStarted) { mStarted = true; mStartTime = time + delay; }
        if (time < mStartTime) return;

        mFactor += (duration > 0f ? 1f / duration : 1000f) * mDirection * delta;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mDirection = -mDirection; }
            else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mDirection = -mDirection; }
        }

        if (style == Style.Once && (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else Sample(mFactor, false);
    }

    void OnDisable() { mStarted = false; }

    void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(val) : val, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }
    public void PlayForward() { Play(true); }
}

/// <summary>Fades the UIPanel or UIWidget on its GameObject.</summary>
public partial class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIPanel panel = GetComponent<UIPanel>();
        UIWidget widget = GetComponent<UIWidget>();
        if (panel != null) panel.alpha = from + (to - from) * factor;
        else if (widget != null) widget.alpha = from + (to - from) * factor;
    }
}

public partial class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = from + (to - from) * factor; }
}

public partial class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;
    /// <summary>
    /// Only a UIWidget is tinted in this stub, whereas NGUI's TweenColor also colours a renderer's
    /// material or a light.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.color = Color.Lerp(from, to, factor);
    }
}
