/*
 * Defines the UI state keyed STATE_ACHIEVEMENT for the achievement panel object. It reports that
 * the feature view may be shown, and on entry it resets the AchievementAdapter on the _UI object
 * only after the base dialog entry coroutine has run to its end.
 */
using System.Collections;
using System.Collections.Generic;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Ih;
using Jalrinor.NGUI;
using Jalrinor.NGUI.Tools;
using Jalrinor.Tasks;
using Jalrinor.UI;
using UnityEngine;
using Jalrinor.Res;
using AdUnion;

public class AchievementState : AbsShooterDialogCoroutineUIState
{
    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override string GoName()
    {
        return "achievenment_01panel";
    }

    public override string Key()
    {
        return "STATE_ACHIEVEMENT";
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        IEnumerator usurp = base.Usurp(state, messages);
        while (usurp.MoveNext())
        {
            yield return usurp.Current;
        }
        // The reset runs only after the base entry has yielded all its steps, which is the reverse
        // of the order DailyChallengeState uses.
        GameObjectPool.Instance.FindComponent<AchievementAdapter>("_UI").Reset();
    }
}
