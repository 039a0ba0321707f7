/*
 * Starts a coroutine on Awake that adds one to the GameContext play-time counter after every 60
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Yx.Cs;
using Yx.Events;
using Yx.Sounds;
using Yx.Res;
using Jalrinor.Excel;

using Dev;

public class Global : SingletonScript<Global>
{
    public override void Awake()
    {
        base.Awake();

        this.StartCoroutine(UpdatePlayTime());
    }

    IEnumerator UpdatePlayTime()
    {
        while (true)
        {
            // WaitForSeconds follows scaled game time, and only whole minutes are counted: a
            // partial minute is lost when the coroutine stops, which happens if this object is
            // disabled or destroyed.
            yield return new WaitForSeconds(60);
            GameContext.Instance.st_time_played += 1;
        }
    }
}
