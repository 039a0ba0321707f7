/*
 * UI state keyed STATE_DAILYCHALLENGE for the dailychanllenge_01panel object, with the feature
 * view allowed. On entry it resets the DailyChallengeAdapter on the _UI object, then forwards
 * every step of the base dialog entry coroutine.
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
public class DailyChallengeState : AbsShooterDialogCoroutineUIState
{
    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // The reset happens before the base entry yields its first step.
        GameObjectPool.Instance.FindComponent<DailyChallengeAdapter>("_UI").Reset();
        IEnumerator usurp = base.Usurp(state, messages);
        while (usurp.MoveNext())
        {
            yield return usurp.Current;
        }
    }

    public override string GoName()
    {
        return "dailychanllenge_01panel";
    }

    public override string Key()
    {
        return "STATE_DAILYCHALLENGE";
    }
}
