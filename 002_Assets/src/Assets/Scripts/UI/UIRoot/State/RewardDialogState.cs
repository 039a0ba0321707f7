/*
 * UI state keyed STATE_REWARD for reward_dialogpanel that runs its own entry instead of calling
 * the base one. It fills the RewardDialog tips component, activates the panel, scales it in over
 * 0.3 seconds with a sound and waits that long. It may then show the feature view, and finally
 * submits a halo particle task on the dialog image.
 */
using System.Collections;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.NGUI;
using Jalrinor.Tasks;
using Jalrinor.UI;
using UnityEngine;

public class RewardDialogState : AbsShooterDialogCoroutineUIState
{
    public override ShowType GetShowType()
    {
        return ShowType.Immediately;
    }

    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        ShooterMessageHelper.OnType(messages).Case<TipsDialog.Message>(message =>
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("RewardDialog").Show(message);
        });
        UIAnchor anchor = GameObjectPool.Instance.FindComponent<UIAnchor>(GoName());
        anchor.relativeOffset = new Vector2(0.5f, 0.5f);
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
        TweenScale scale = GameObjectPool.Instance.FindComponent<TweenScale>(GoName());
        UIHelper.Begin(scale, new Vector3(0.3f, 0.3f, 1f), new Vector3(1f, 1f, 1f), 0.3f, UITweener.Style.Once, null);
        SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_menu_popin", false);
        // The wait matches the 0.3 second tween, so the feature view and the particles start after
        // the scale-in ends.
        yield return new WaitForSeconds(0.3f);
        // The feature view is shown only when the given state is not itself a dialog coroutine
        // state.
        if (!(state is AbsShooterDialogCoroutineUIState) && IsShowFeatureView())
        {
            Platform.ShowFeatureviewRect(Platform.LAND_BOTTOM);
        }
        Singleton<TaskManager>.Instance.Submit(new UIParticleTask("reward_dialog_image01", "UIHalo103Loader", 1f));
    }

    public override string GoName()
    {
        return "reward_dialogpanel";
    }

    public override string Key()
    {
        return "STATE_REWARD";
    }
}
