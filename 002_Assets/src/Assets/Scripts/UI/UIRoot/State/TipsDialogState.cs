/*
 * UI state keyed STATE_TIPS for tips_dialogpanel, with no show type of its own and the feature
 * view allowed. Any TipsDialog.Message in the messages fills the TipsDialog object's component
 * before the base dialog entry is stepped through.
 */
using System.Collections;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.UI;

public class TipsDialogState : AbsShooterDialogCoroutineUIState
{
    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        ShooterMessageHelper.OnType(messages).Case<TipsDialog.Message>(message =>
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("TipsDialog").Show(message);
        });
        IEnumerator usurp = base.Usurp(state, messages);
        while (usurp.MoveNext())
        {
            yield return usurp.Current;
        }
    }

    public override string GoName()
    {
        return "tips_dialogpanel";
    }

    public override string Key()
    {
        return "STATE_TIPS";
    }
}
