/*
 * Shows the credits dialog as a dialog-style state under STATE_CREDIT. Entering it reuses the base
 * coroutine, and when another state suppresses it the code hides its own panel directly.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.UI;

public class CreditState : AbsShooterDialogCoroutineUIState
{
    #region implements Jalrinor.UI.AbsUIState

    public override IEnumerator Usurp(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        yield return StartCoroutine(base.Usurp(state, messages));
    }

    public override IEnumerator Suppressed(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        //隐藏对话框。
        GameObjectPool.Instance.Find("credit_dialogpanel").SetActiveRecursively(false);
        yield return null;
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    #endregion
    public override string GoName()
    {
        return "credit_dialogpanel";
    }

    public override string Key()
    {
        return "STATE_CREDIT";
    }

    public override bool IsAvailable
    {
        get
        {
            // Reads as true whatever was last assigned; the setter still forwards the value to the
            // base.
            return true;
        }
        set
        {
            base.IsAvailable = value;
        }
    }
}
