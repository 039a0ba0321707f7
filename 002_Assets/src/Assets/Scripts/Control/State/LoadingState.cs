/*
 * Switches to the ShooterLoading scene when this state is entered and creates the download
 * directory if it is absent; leaving the state does nothing.
 */
using Jalrinor.GameData;
using Jalrinor.Net;
using Jalrinor.UI;

public class LoadingState : AbsShooterNormalUIState
{
    public string originalSceneName;

    #region implements Jalrinor.UI.AbsUIState

    public override void Usurp(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        // Skipped when the loading scene is already active, so entering the state again does not
        // reload it.
        if (UnityEngine.Application.loadedLevelName != "ShooterLoading")
        {
            // Passes the scene name saved by the previous entry; the next line then replaces it
            // with the name of the scene being left.
            Jalrinor.Scenes.SceneManager.Instance.LoadLevelAsync("ShooterLoading", originalSceneName, Jalrinor.Cs.SingletonScript<Handler>.Instance);
            originalSceneName = UnityEngine.Application.loadedLevelName;
            //downloadable
            if (!System.IO.Directory.Exists(DownloadManager.DIR))
            {
                System.IO.Directory.CreateDirectory(DownloadManager.DIR);
            }
        }
    }

    public override void Usurped(Jalrinor.UI.AbsUIState state, params object[] messages)
    {

    }

    #endregion

    public override string Key()
    {
        return "STATE_LOADING";
    }
}
