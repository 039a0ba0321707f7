/*
 * Registers an empty loading-mission state under STATE_LOADING_MISSION; entering or leaving it
 * does nothing, and originalSceneName is not read here.
 */
using Jalrinor.UI;


public class LoadingMissionState : AbsShooterNormalUIState
{
    public string originalSceneName;

    #region implements Jalrinor.UI.AbsUIState

    public override void Usurp(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
    }

    public override void Usurped(Jalrinor.UI.AbsUIState state, params object[] messages)
    {

    }

    #endregion

    public override string Key()
    {
        return "STATE_LOADING_MISSION";
    }
}
