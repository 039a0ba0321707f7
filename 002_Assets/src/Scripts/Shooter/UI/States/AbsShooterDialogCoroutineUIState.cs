/*
 * Shows and hides a dialog's pooled GameObject, found by GoName(), with the animation picked by
 * GetShowType(). UpDown slides the dialog's anchor between y 1.5 and y 0.5 and waits 0.3 s. Scale
 * tweens it between 0.3 and full size and waits 0.1 s. Immediately snaps it to the centre with no
 * wait. Each path plays a pop-in or pop-out sound. Usurp and Suppress activate the dialog, while
 * Usurped and Suppressed play the reverse animation and then deactivate it. Along the way they
 * show or hide the platform feature view according to IsShowFeatureView() and whether the other
 * state is also a dialog.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.UI;
using Jalrinor.ARVO;
using Jalrinor.Cs;

/// <summary>
/// Subclasses supply GoName and IsShowFeatureView and may override GetShowType; every transition
/// coroutine reads all three afresh on each call.
/// </summary>
public abstract class AbsShooterDialogCoroutineUIState : AbsShooterCoroutineUIState
{
    /// <summary>
    /// Selects the branch taken in all four transition coroutines; only UpDown and Scale yield, so
    /// an Immediately transition finishes in the frame it starts.
    /// </summary>
    public enum ShowType
    {
        UpDown = 0,
        Scale = 1,
        Immediately = 2
    }

    /// <summary>
    /// The setter stores the value as given, unlike the panel setter, which replaces a dialog with
    /// that dialog's own LastState.
    /// </summary>
    public override AbsUIState LastState
    {
        get
        {
            return base.LastState;
        }

        set
        {
            lastState = value;
        }
    }

    protected AbsShooterDialogCoroutineUIState() { }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // Activated before the switch so that the tweens below run on a visible object and the
        // Immediately branch is already shown.
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
        switch (GetShowType())
        {
            case ShowType.Immediately:
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
                // Centres the anchor directly, because this path has no tween to move it from an
                // off-screen start.
                GameObjectPool.Instance.FindComponent<UIAnchor>(GoName()).relativeOffset = new Vector2(0.5f, 0.5f);
                break;

            case ShowType.UpDown:
                {
                    TweenAnchor t = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
                    // Starts the dialog at y 1.5, one full unit above the centre value 0.5, and
                    // slides it down; the 0.3 s yield makes the caller resume only after the
                    // slide.
                    UIHelper.Begin(t, new Vector2(0.5f, 1.5f), new Vector2(0.5f, 0.5f));
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
                    yield return new WaitForSeconds(0.3f);
                    break;
                }

            case ShowType.Scale:
                {
                    UIAnchor anchor = GameObjectPool.Instance.FindComponent<UIAnchor>(GoName());
                    anchor.relativeOffset = new Vector2(0.5f, 0.5f);
					GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
                    TweenScale tScale = GameObjectPool.Instance.FindComponent<TweenScale>(GoName());
                    // Grows x and y from 0.3 to 1 while z stays 1, over the 0.1 s duration passed
                    // here, which matches the yield that follows.
                    UIHelper.Begin(tScale, new Vector3(0.3f, 0.3f, 1f), new Vector3(1f, 1f, 1f), 0.1f);
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
                    yield return new WaitForSeconds(0.1f);
                    break;
                }
        }
		
        // The feature view is shown only when arriving from a non-dialog state, so a dialog opened
        // over another dialog leaves it as it was.
        if (!(state is AbsShooterDialogCoroutineUIState) && IsShowFeatureView())
        {
            Platform.ShowFeatureviewRect(Platform.LAND_BOTTOM);
        }
        // Unlike the check above, this one ignores the other state: a dialog that returns false
        // always hides the feature view when it appears.
        if (IsShowFeatureView() == false)
        {
            Platform.HideFeatureview();
        }
    }

    public override IEnumerator Usurped(AbsUIState state, params object[] messages)
    {
        switch (GetShowType())
        {
            case ShowType.Immediately:
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
                break;

            case ShowType.UpDown:
                {
                    TweenAnchor t = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
                    // Reverse of the entry slide: from the centre (y 0.5) back up to y 1.5.
                    UIHelper.Begin(t, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 1.5f));
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
                    yield return new WaitForSeconds(0.3f);
                    break;
                }

            case ShowType.Scale:
                {
                    UIAnchor anchor = GameObjectPool.Instance.FindComponent<UIAnchor>(GoName());
                    anchor.relativeOffset = new Vector2(0.5f, 0.5f);
					GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
                    TweenScale tScale = GameObjectPool.Instance.FindComponent<TweenScale>(GoName());
                    UIHelper.Begin(tScale, new Vector3(1f, 1f, 1f), new Vector3(0.3f, 0.3f, 1f), 0.1f);
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
                    yield return new WaitForSeconds(0.1f);
                    break;
                }
        }

		// Deactivation comes after the yield so the exit animation plays in full; for Immediately
		// it happens in the same frame as the sound.
		GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);

		// Hides the feature view only when leaving for a non-dialog state, so a dialog-to-dialog
		// switch keeps it on screen.
		if (!(state is AbsShooterDialogCoroutineUIState) && IsShowFeatureView())
        {
            Platform.HideFeatureview();
        }
    }

    /// <summary>
    /// Runs the same steps as Usurp, including both feature view checks.
    /// </summary>
    public override IEnumerator Suppress(AbsUIState state, params object[] messages)
    {
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
        switch (GetShowType())
        {
            case ShowType.Immediately:
                {
                    GameObjectPool.Instance.FindComponent<UIAnchor>(GoName()).relativeOffset = new Vector2(0.5f, 0.5f);
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
                    break;
                }

            case ShowType.UpDown:
                {
                    TweenAnchor t = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
                    UIHelper.Begin(t, new Vector2(0.5f, 1.5f), new Vector2(0.5f, 0.5f));
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
                    yield return new WaitForSeconds(0.3f);
                    break;
                }

            case ShowType.Scale:
                {
                    UIAnchor anchor = GameObjectPool.Instance.FindComponent<UIAnchor>(GoName());
                    anchor.relativeOffset = new Vector2(0.5f, 0.5f);
					GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
                    TweenScale tScale = GameObjectPool.Instance.FindComponent<TweenScale>(GoName());
                    UIHelper.Begin(tScale, new Vector3(0.3f, 0.3f, 1f), new Vector3(1f, 1f, 1f), 0.1f);
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
                    yield return new WaitForSeconds(0.1f);
                    break;
                }
        }
		if (!(state is AbsShooterDialogCoroutineUIState) && IsShowFeatureView())
        {
            Platform.ShowFeatureviewRect(Platform.LAND_BOTTOM);
        }
        if (IsShowFeatureView() == false)
        {
            Platform.HideFeatureview();
        }
    }

    /// <summary>
    /// Runs the same steps as Usurped: reverse animation, deactivation, then the same feature view
    /// check.
    /// </summary>
    public override IEnumerator Suppressed(AbsUIState state, params object[] messages)
    {
        switch (GetShowType())
        {
            case ShowType.Immediately:
                {
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
                    break;
                }

            case ShowType.UpDown:
                {
                    TweenAnchor t = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
                    UIHelper.Begin(t, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 1.5f));
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
                    yield return new WaitForSeconds(0.3f);
                    break;
                }

            case ShowType.Scale:
                {
                    UIAnchor anchor = GameObjectPool.Instance.FindComponent<UIAnchor>(GoName());
                    anchor.relativeOffset = new Vector2(0.5f, 0.5f);
					GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
                    TweenScale tScale = GameObjectPool.Instance.FindComponent<TweenScale>(GoName());
                    UIHelper.Begin(tScale, new Vector3(1f, 1f, 1f), new Vector3(0.3f, 0.3f, 1f), 0.1f);
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popout", false);
                    yield return new WaitForSeconds(0.1f);
                    break;
                }
        }

		GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);

		if (!(state is AbsShooterDialogCoroutineUIState) && IsShowFeatureView())
        {
            Platform.HideFeatureview();
        }
    }

    /// <summary>
    /// 获取界面展示动画
    /// </summary>
    /// <returns></returns>
    public virtual ShowType GetShowType()
    {
        return ShowType.UpDown;
    }
    /// <summary>
    /// Key for every GameObjectPool lookup here; the object needs UIAnchor, TweenAnchor and
    /// TweenScale components, as the chosen ShowType requires.
    /// </summary>
    public abstract string GoName();
    /// <summary>
    /// eBanner专用
    /// </summary>
    /// <returns></returns>
    public abstract bool IsShowFeatureView();
}
