/*
 * On start, opens the UI state named by the ShooterMain scene parameter, passing its messages, and
 * enables back navigation one second later.
 */
using com.veltevia.gameserver.shooter;
using UnityEngine;
using Yx.Cs;
using com.veltevia.gameserver.shooter;

public class MainUIStateChanger : MonoBehaviour
{
    private void Start ()
    {
        MainSceneParam mainSceneParam = ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain");
        ShooterUIManager.Instance.Next(mainSceneParam.uiStateName, mainSceneParam.messages);
        Handler.Instance.HandleDelay(_ => { ShooterUIManager.Instance.canBack = true; }, 1.0f);
    }
}
