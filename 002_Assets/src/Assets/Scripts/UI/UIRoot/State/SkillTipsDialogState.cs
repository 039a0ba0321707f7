/*
 * UI state keyed STATE_SKILLTIPS for skilltips_dialogpanel, using the Scale show type with the
 * feature view allowed. On entry it passes any TipsDialog.Message to the SkillTipsDialog object's
 * TipsDialog component, then runs the base entry.
 */
using System.Collections;
using System.Collections.Generic;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.UI;
using UnityEngine;

public class SkillTipsDialogState : AbsShooterDialogCoroutineUIState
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
        ShooterMessageHelper.OnType(messages).Case<TipsDialog.Message>(message =>
        {
            GameObjectPool.Instance.FindComponent<TipsDialog>("SkillTipsDialog").Show(message);
        });
        // Yielding each Current keeps the base entry's waits inside this coroutine.
        IEnumerator usurp = base.Usurp(state, messages);
        while (usurp.MoveNext())
        {
            yield return usurp.Current;
        }
    }

    public override string GoName()
    {
        return "skilltips_dialogpanel";
    }

    public override string Key()
    {
        return "STATE_SKILLTIPS";
    }

}
