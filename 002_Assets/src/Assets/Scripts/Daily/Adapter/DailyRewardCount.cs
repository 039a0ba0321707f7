/*
 * Shows a badge with the number of available daily bonus days, hides it at zero, and refreshes it
 * on each DailyRewardInfo event.
 */
using UnityEngine;

using Jalrinor.Excel;
using Jalrinor.Events;
using Jalrinor.Cs;

public class DailyRewardCount : MonoBehaviour
{
    public UISprite us;
    public UILabel text;

    void Awake()
    {
        // && binds tighter than ||, so this reads (tutorials_upgrade and tutorials_mission) or not
        // tutorials_all. The first check also needs the STATE_MAIN UI state and an available
        // bonus; otherwise the badge keeps its scene state until an event arrives.
        if (Singleton<GameContext>.Instance.tutorials_upgrade && Singleton<GameContext>.Instance.tutorials_mission
          || !Singleton<GameContext>.Instance.tutorials_all)
        {
            if ("STATE_MAIN".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
            {
                if (ShooterDailyBonus.Instance.IsAvailable())
                {
                    Check();
                }
            }
        }

        // Registration happens whether or not the first check ran.
        EventManager.Instance.Register<DailyRewardInfo>(OnDailyReward);
    }

    void OnDestroy()
    {
        EventManager.Instance.Unregister<DailyRewardInfo>(OnDailyReward);
    }

    void OnDailyReward(DailyRewardInfo rewardInfo)
    {
        Check();
    }

    public void Check()
    {
        int count = ShooterDailyBonus.Instance.GetAvailableDayCount();
        if (count > 0)
        {
            us.enabled = true;
            text.enabled = true;
            text.text = count.ToString();
        }
        else
        {
            us.enabled = false;
            text.enabled = false;
        }
    }
}
