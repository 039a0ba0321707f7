/*
 * Sends back-navigation to STATE_MAIN whenever the previous state is null or a loading state,
 * unless this state itself is STATE_MAIN.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.ARVO;
using Jalrinor.Cs;

public abstract class AbsShooterMainCoroutineUIState : AbsShooterPanelCoroutineUIState
{
    public override AbsUIState LastState
    {
        get
        {
            if (base.LastState == null || base.LastState.Key() == "STATE_LOADING" || base.LastState.Key() == "STATE_LOADING_MISSION")
            {
                if (Key() != "STATE_MAIN")
                    return SingletonScript<ShooterUIManager>.Instance.Get("STATE_MAIN");
            }
            return base.LastState;
        }
    }

    protected AbsShooterMainCoroutineUIState() { }
}
