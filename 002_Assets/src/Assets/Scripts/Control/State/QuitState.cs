/*
 * Shows the quit dialog at once, picks its panel by small full-screen ad readiness, shows or hides
 * exit ads with it, and returns to main on back.
 */
using System.Collections;
using Jalrinor.Cs;
using Jalrinor.UI;

public class QuitState : AbsShooterDialogCoroutineUIState
{

    #region implements Jalrinor.UI.AbsUIState

    public override AbsShooterDialogCoroutineUIState.ShowType GetShowType()
    {
        return AbsShooterDialogCoroutineUIState.ShowType.Immediately;
    }

    public override bool IsShowFeatureView()
    {
        return false;
    }

    public override IEnumerator Suppress(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        // Runs the base show routine first, then shows exit ads if the small full-screen ad is
        // ready and hides them otherwise.
        yield return StartCoroutine(base.Usurp(state, messages));
        if (Platform.IsFullScreenSmallIsReady())
        {
            Platform.ShowExitAds();
        }
        else
        {
            Platform.HideExitAds();
        }
    }

    public override IEnumerator Suppressed(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        Platform.HideExitAds();
        yield return StartCoroutine(base.Suppressed(state, messages));
    }

    #endregion


    public override string GoName()
    {
        // This is evaluated on every call, so the panel follows ad readiness at that moment:
        // quitgame_01panel when an ad is ready, quitgame_02panel when not.
        if (Platform.IsFullScreenSmallIsReady())
        {
            return "quitgame_01panel";
        }

        return "quitgame_02panel";
    }

    public override string Key()
    {
        return "STATE_QUIT";
    }

    public override Jalrinor.UI.AbsUIState LastState
    {
        get
        {
            return SingletonScript<ShooterUIManager>.Instance.Get("STATE_MAIN");
        }
    }
}
