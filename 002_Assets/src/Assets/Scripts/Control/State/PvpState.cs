/*
 * Defines the PvP panel state and chooses where going back from it leads.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.UI;

public class PvpState : AbsShooterMainCoroutineUIState
{
    public override void Reset(Jalrinor.UI.AbsUIState fromState, params object[] messages)
    {
    }

    public override string Key()
    {
        return "STATE_PVP";
    }

    public override string GoName()
    {
        return "pvppanel";
    }

    public override Jalrinor.UI.AbsUIState LastState
    {
        get
        {
            // Falls back to STATE_MAIN when there is no previous state, or when it is PvP, PvP
            // rewarded, net or either loading state. For example, after arriving from
            // STATE_LOADING, going back returns to main.
            if (base.LastState == null || base.LastState.Key() == "STATE_PVP" || base.LastState.Key() == "STATE_PVP_REWARDED" || base.LastState.Key() == "STATE_NET" || base.LastState.Key() == "STATE_LOADING" || base.LastState.Key() == "STATE_LOADING_MISSION")
            {
                return SingletonScript<ShooterUIManager>.Instance.Get("STATE_MAIN");
            }
            return base.LastState;
        }
    }
}
