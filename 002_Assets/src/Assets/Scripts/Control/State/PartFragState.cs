/*
 * A UI state keyed STATE_PARTFRAG that shows immediately, without the feature view. When it takes
 * over, it runs the base handling and then resets the PartFragAdapter under _UI. When suppressed,
 * it hides the mission dialog panel, which is the object GoName names.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.UI;

public class PartFragState : AbsShooterDialogCoroutineUIState
{

    #region implements Jalrinor.UI.AbsUIState

    public override AbsShooterDialogCoroutineUIState.ShowType GetShowType()
    {
        return AbsShooterDialogCoroutineUIState.ShowType.Immediately;
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    public override IEnumerator Usurp(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        // The adapter is reset only after the base takeover coroutine has finished.
        yield return StartCoroutine(base.Usurp(state, messages));
        GameObjectPool.Instance.FindComponent<PartFragAdapter>("_UI").Reset();
    }

    public override IEnumerator Suppressed(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        //隐藏对话框。
        GameObjectPool.Instance.Find("missiondialogpanel").SetActiveRecursively(false);
        yield return null;
    }
    #endregion
        
    
    public override string GoName()
    {
        return "missiondialogpanel";
    }

    public override string Key()
    {
        return "STATE_PARTFRAG";
    }

    public override bool IsAvailable
    {
        get
        {
            // The state always reads as available, whatever value the setter passes to the base.
            return true;
        }
        set
        {
            base.IsAvailable = value;
        }
    }
}
