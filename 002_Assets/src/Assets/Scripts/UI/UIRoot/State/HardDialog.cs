/*
 * UI state keyed STATE_HARD for hard_dialogpanel, shown with the Scale show type. It fills the
 * HardDialog object's ChoiceDialog component from any ChoiceDialog.Message in the messages, then
 * forwards each base entry step.
 */
using System.Collections;
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.UI;

public class HardDialogState : AbsShooterDialogCoroutineUIState
{
    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override ShowType GetShowType()
    {
        return ShowType.Scale;
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        ShooterMessageHelper.OnType(messages).Case<ChoiceDialog.Message>(message =>
        {
            // Uses the same component and message type as ChoiceDialogState, but looks them up
            // under the HardDialog name.
            GameObjectPool.Instance.FindComponent<ChoiceDialog>("HardDialog").Show(message);
        });
        IEnumerator usurp = base.Usurp(state, messages);
        while (usurp.MoveNext())
        {
            yield return usurp.Current;
        }
    }

    public override string GoName()
    {
        return "hard_dialogpanel";
    }

    public override string Key()
    {
        return "STATE_HARD";
    }
}
