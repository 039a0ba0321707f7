/*
 * When the scene starts, resets the game context and reads the current mission from the
 * "ShooterPlaying" scene parameter. It then shows the mission name and, for each of the mission's
 * tasks, that task's name and star. A finished task is marked either by tint or by star
 * visibility, depending on alphaStar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Yx.Cs;
using Jalrinor.Excel;

public class MissionGuideAdapter : MonoBehaviour
{
    [Serializable]
    public class TaskView
    {
        public UILabel name;

        public UISprite star;
    }

    public UILabel missionName;

    public List<TaskView> taskViews;

    public bool alphaStar = true;

    private MissionInfo missionInfo;

    private List<TaskInfo> taskInfos;

    private void Start()
    {
        GameContext.Instance.OgReset();

        var playingSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
        missionInfo = playingSceneParam.missionInfo;
        taskInfos = ShooterData.Instance.GetMissionTaskInfos(missionInfo);
        NGUIRes.SetText(missionName, missionInfo.name);
        if (taskInfos != null)
        {
            // taskViews is indexed by task position, so it must hold at least as many entries as
            // taskInfos.
            for (int i = 0; i < taskInfos.Count; i++)
            {
                var taskInfo = taskInfos[i];
                // Init runs before name and IsFinished are read for this task.
                taskInfo.Init();
                taskViews[i].name.text = taskInfo.name;
                var star = taskViews[i].star;
                // A view with no star still gets its name set.
                if (star != null)
                {
                    // If alphaStar is true, a finished star is white and an unfinished one gray.
                    // Otherwise an unfinished star is hidden.
                    if (alphaStar)
                    {
                        star.color = taskInfo.IsFinished() ? Color.white : Color.gray;
                    }
                    else
                    {
                        if (taskInfo.IsFinished())
                        {
                            star.enabled = true;
                        }
                        else
                        {
                            star.enabled = false;
                        }
                    }
                }
            }
        }
    }
}
