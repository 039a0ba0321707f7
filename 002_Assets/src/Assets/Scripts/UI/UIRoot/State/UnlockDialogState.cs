/*
 * UI state keyed STATE_UNLOCK for unlock_dialogpanel, shown with the Scale show type. Entry stores
 * the messages and fills the UnlockDialog object's tips component. Suppress repeats that fill from
 * the stored messages and passes those, not its own, to the base Suppress.
 */
using System.Collections;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.UI;
using UnityEngine;

public class UnlockDialogState : AbsShooterDialogCoroutineUIState
{
    /// <summary>
    /// Holds the messages from the latest Usurp call so that Suppress can rebuild the same dialog;
    /// it is null until Usurp runs.
    /// </summary>
    private object[] msgs;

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
        this.msgs = messages;
        ShooterMessageHelper.OnType(messages).Case<TipsDialog.Message>(message =>
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("UnlockDialog").Show(message);
        });
        IEnumerator usurp = base.Usurp(state, messages);
        while (usurp.MoveNext())
        {
            yield return usurp.Current;
        }
    }

    public override IEnumerator Suppress(AbsUIState state, params object[] messages)
    {
        // The messages given to Suppress are ignored in favour of the stored ones.
        ShooterMessageHelper.OnType(this.msgs).Case<TipsDialog.Message>(message =>
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("UnlockDialog").Show(message);
        });
        IEnumerator suppress = base.Suppress(state, this.msgs);
        while (suppress.MoveNext())
        {
            yield return suppress.Current;
        }
    }

    public override string GoName()
    {
        return "unlock_dialogpanel";
    }

    public override string Key()
    {
        return "STATE_UNLOCK";
    }
}
