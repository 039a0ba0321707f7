/*
 * Runs full-screen panel transitions, and skips them when the other state is a dialog, so a dialog
 * opens over the panel without hiding it. With ShooterUIManager.IS_WITH_ANIMATION and
 * SysInfoManager.IsSysLevelHigh both true, panels slide sideways. Usurp enters from x 1.5 and
 * Usurped leaves to x -0.5, while Suppress enters from x -0.5 and Suppressed leaves to x 1.5.
 * Otherwise a pooled "black" sprite fades in over 0.15 s, the panel is centred and activated
 * behind it, and the sprite fades out again. Reset is always called after activation and before
 * the panel becomes visible. LastState passes over dialogs and NetState entries so that going back
 * lands on a panel.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.UI;
using Jalrinor.ARVO;

public abstract class AbsShooterPanelCoroutineUIState : AbsShooterCoroutineUIState
{
    /// <summary>
    /// Example: panel A opens dialog D, then D leads to panel B. The setter below turns D into
    /// D.LastState, which is A, so going back from B reaches A.
    /// </summary>
    public override AbsUIState LastState
    {
        get
        {
            if (lastState != null)
            {
                // A dialog or NetState found here is replaced by that state's own LastState at
                // read time.
                if (lastState is AbsShooterDialogCoroutineUIState || lastState is NetState)
                {
                    return lastState.LastState;
                }
            }
            return base.LastState;
        }

        set
        {
            // Only dialogs are unwrapped when stored; a NetState is kept as given and is unwrapped
            // by the getter above.
            if (value != null && value is AbsShooterDialogCoroutineUIState)
            {
                lastState = value.LastState;
            }
            else
            {
                lastState = value;
            }
        }
    }

    protected AbsShooterPanelCoroutineUIState() { }
    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // When the other state is a dialog, the coroutine ends without yielding and the panel is
        // left as it was.
        if (!(state is AbsShooterDialogCoroutineUIState))
        {
            if (ShooterUIManager.IS_WITH_ANIMATION && SysInfoManager.IsSysLevelHigh)
            {
                // The panel is activated and Reset before the slide starts, so it arrives already
                // filled in.
                GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
				Reset(state, messages);

                TweenAnchor t = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
                UIHelper.Begin(t, new Vector2(1.5f, 0.5f), new Vector2(0.5f, 0.5f));
                yield return new WaitForSeconds(0.3f);
            }
            else
            {
                // The shade comes from the pool by the fixed name "black" and must carry a
                // TweenAlpha.
                UISprite shade = GameObjectPool.Instance.FindComponent<UISprite>("black");

                shade.gameObject.SetActiveRecursively(true);
                shade.enabled = true;
                UIHelper.Begin(shade.GetComponent<TweenAlpha>(), 0, 1);
                // Waits for the shade to turn opaque before the panel is centred and activated, so
                // the swap is covered.
                yield return new WaitForSeconds(0.15f);

                UIAnchor anchor = GameObjectPool.Instance.FindComponent<UIAnchor>(GoName());
                anchor.relativeOffset = new Vector2(0.5f, 0.5f);
                GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
                Reset(state, messages);
                // Fades the shade back out over 0.15 s and only deactivates it after that wait.
                UIHelper.Begin(shade.GetComponent<TweenAlpha>(), 1, 0, 0.15f);
                yield return new WaitForSeconds(0.15f);
                shade.gameObject.SetActiveRecursively(false);
            }
        }
    }

    public override IEnumerator Usurped(AbsUIState state, params object[] messages)
    {
        if (!(state is AbsShooterDialogCoroutineUIState))
        {
            // If the panel's object is not in the pool, nothing is hidden and the coroutine just
            // waits one frame.
            if (GameObjectPool.Instance.Find(GoName()) != null)
            {
                if (ShooterUIManager.IS_WITH_ANIMATION && SysInfoManager.IsSysLevelHigh)
                {
                    TweenAnchor t = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
                    UIHelper.Begin(t, new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f));
                    yield return new WaitForSeconds(0.3f);
                    GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
                }
                else
                {
                    // This path has no tween; it waits 0.15 s, the same length as the shade
                    // fade-in in Usurp and Suppress, before deactivating.
                    yield return new WaitForSeconds(0.15f);
                    GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
                }
            }
            else
            {
                yield return null;
            }
        }
    }

    public override IEnumerator Suppress(AbsUIState state, params object[] messages)
    {
        if (!(state is AbsShooterDialogCoroutineUIState))
        {
            if (ShooterUIManager.IS_WITH_ANIMATION && SysInfoManager.IsSysLevelHigh)
            {
                GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
				Reset(state, messages);

                TweenAnchor t = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
                // Mirror of Usurp: enters from the left (x -0.5) instead of from the right.
                UIHelper.Begin(t, new Vector2(-0.5f, 0.5f), new Vector2(0.5f, 0.5f));
                yield return new WaitForSeconds(0.3f);
            }
            else
            {
                UISprite shade = GameObjectPool.Instance.FindComponent<UISprite>("black");

                shade.enabled = true;
				shade.gameObject.SetActiveRecursively(true);
                UIHelper.Begin(shade.GetComponent<TweenAlpha>(), 0, 1);
                yield return new WaitForSeconds(0.15f);

                UIAnchor anchor = GameObjectPool.Instance.FindComponent<UIAnchor>(GoName());
                anchor.relativeOffset = new Vector2(0.5f, 0.5f);
                GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
                Reset(state, messages);
                UIHelper.Begin(shade.GetComponent<TweenAlpha>(), 1, 0, 0.15f);
                yield return new WaitForSeconds(0.15f);
				shade.gameObject.SetActiveRecursively(false);
            }
        }
    }

    public override IEnumerator Suppressed(AbsUIState state, params object[] messages)
    {
        if (!(state is AbsShooterDialogCoroutineUIState))
        {
            if (GameObjectPool.Instance.Find(GoName()) != null)
            {
                if (ShooterUIManager.IS_WITH_ANIMATION && SysInfoManager.IsSysLevelHigh)
                {
                    TweenAnchor t = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
                    // Mirror of Usurped: leaves to the right (x 1.5) instead of to the left.
                    UIHelper.Begin(t, new Vector2(0.5f, 0.5f), new Vector2(1.5f, 0.5f));
                    yield return new WaitForSeconds(0.3f);
                    GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
                }
                else
                {

                    yield return new WaitForSeconds(0.15f);
                    GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
                }
            }
            else
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// 复位
    /// </summary>
    /// <param name="fromState"></param>
    public abstract void Reset(AbsUIState fromState, params object[] messages);
    /// <summary>
    /// Names the pooled panel object, which needs UIAnchor and TweenAnchor components for the two
    /// transition paths.
    /// </summary>
    public abstract string GoName();
}
