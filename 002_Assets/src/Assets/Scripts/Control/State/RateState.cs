/*
 * Shows the rate dialog as a dialog state. It fills the dialog from a TipsDialog.Message when one
 * is passed and hides its own panel directly when suppressed.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.UI;

public class RateState : AbsShooterDialogCoroutineUIState
{
    #region implements Jalrinor.UI.AbsUIState

    public override IEnumerator Usurp(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        //替换对话框显示内容
        ShooterMessageHelper.OnType(messages).Case<TipsDialog.Message>((message) =>
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("RateDialog").Show(message);
        });
        yield return StartCoroutine(base.Usurp(state, messages));
    }

    public override IEnumerator Suppressed(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        //隐藏对话框。
        GameObjectPool.Instance.Find("rate_dialogpanel").SetActiveRecursively(false);
        // The base Suppressed is not called; deactivating the panel and waiting one frame is all
        // that happens.
        yield return null;
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    #endregion
    public override string GoName()
    {
        return "rate_dialogpanel";
    }

    public override string Key()
    {
        return "STATE_RATE";
    }

    public override bool IsAvailable
    {
        get
        {
            return true;
        }
        set
        {
            base.IsAvailable = value;
        }
    }
}
