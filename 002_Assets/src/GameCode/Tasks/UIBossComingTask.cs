/*
 * Shows the warning panel by enabling its UIPanel and restarting its TweenAlpha, then disables
 * both after a delay of 5 scheduled through the Handler singleton.
 */
using Jalrinor.Tasks;
using UnityEngine;
using Jalrinor.Os;
using Jalrinor.Cs;
using System;

public class UIBossComingTask : AbsTask
{
    public UIBossComingTask()
    {
    }

    public override void Proccess(Action<ITask> onStart, Action<ITask> onFinish)
    {
        UIPanel panel = GameObjectPool.Instance.FindComponent<UIPanel>("warningpanel");
        TweenAlpha ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("warningpanel");
        panel.enabled = true;
        // Rewinds the tween so each showing replays the fade from its start.
        ta.ResetToBeginning();
        ta.enabled = true;
        SingletonScript<Handler>.Instance.HandleDelay((_) =>
        {
            panel.enabled = false;
            ta.enabled = false;
        }, 5);
    }
}
