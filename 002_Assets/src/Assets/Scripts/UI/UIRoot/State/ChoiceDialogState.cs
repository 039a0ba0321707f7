/*
 * UI state keyed STATE_CHOICE for choice_dialogpanel. On entry it hands any ChoiceDialog.Message
 * among the messages to the ChoiceDialog object's component, then forwards each step of the base
 * dialog entry coroutine.
 */
using System.Collections;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.UI;

public class ChoiceDialogState : AbsShooterDialogCoroutineUIState
{
    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // The dialog content is set before the base entry yields anything.
        ShooterMessageHelper.OnType(messages).Case<ChoiceDialog.Message>(message =>
        {
            GameObjectPool.Instance.FindComponent<ChoiceDialog>("ChoiceDialog").Show(message);
        });
        IEnumerator usurp = base.Usurp(state, messages);
        while (usurp.MoveNext())
        {
            yield return usurp.Current;
        }
    }

    public override string GoName()
    {
        return "choice_dialogpanel";
    }

    public override string Key()
    {
        return "STATE_CHOICE";
    }
}
