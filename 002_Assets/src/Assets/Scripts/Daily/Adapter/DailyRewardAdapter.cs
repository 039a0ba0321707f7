/*
 * Fills a list of daily reward rows from every DailyRewardInfo record loaded in Start, showing
 * each row's name, count and two icons. Each row's sprites and labels are switched on or off by
 * the state ShooterDailyBonus reports for that row's index: available, upcoming or complete. Only
 * an available row gets a click handler. That handler passes the row index to OnReward, which
 * claims the reward, rebuilds the list and starts a particle effect on the clicked button.
 */
using UnityEngine;
using System;

using Jalrinor.UI;
using Jalrinor.Excel;
using Jalrinor.Events;
using Jalrinor.Cs;
using Jalrinor.Dispatcher;
using Jalrinor.Achievements;
using Jalrinor.Tasks;


public class DailyRewardAdapter : AbsListAdapter<DailyRewardInfo>
{
    /// <summary>
    /// Set to the clicked button each time OnReward runs.
    /// </summary>
    public GameObject btnGo;

    void Start()
    {
        // The row index also serves as the day index given to ShooterDailyBonus in ResetView and
        // OnReward, so the order of this list matters.
        Items = ShooterData.Instance.SelectAll<DailyRewardInfo>();
    }

    override public void ResetView(int index, GameObject view)
    {
        DailyRewardInfo info = GetItem(index);
        if (info != null)
        {
            GetViewComponent<UILabel>(view, "dailyreward_01_txt102").text = info.name;
            GetViewComponent<UILabel>(view, "dailyreward_01_nub12").text = "X" + info.reward_count;
            NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "dailyreward_01_item01"), info.icon);
            NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "dailyreward_01_item02"), info.icon2);
            // Only three states are handled; a row in any other state keeps whatever visibility
            // its sprites and labels already had.
            switch (ShooterDailyBonus.Instance.GetDailyState(index))
            {
                case AbsDailyBonusEvent.DailyState.AVAILABLE:
                    GetViewComponent<UISprite>(view, "dailyreward_01_item03").enabled = false;
                    GetViewComponent<UISprite>(view, "dailyreward_01_btn01").enabled = true;
                    GetViewComponent<UISprite>(view, "dailyreward_01_btn02").enabled = false;
                    GetViewComponent<UILabel>(view, "dailyreward_01_txt102").enabled = false;
                    GetViewComponent<UILabel>(view, "dailyreward_01_txt103").enabled = true;
                    GetViewComponent<UILabel>(view, "dailyreward_01_txt104").enabled = false; 
                    var click = GetViewComponent<NGUIClick>(view, "dailyreward_01_btn01");
                    // Clearing before adding keeps repeated redraws from stacking handlers, which
                    // would otherwise run OnReward more than once per click.
                    click.ClearListener();
                    // The index is boxed here and cast back with (int) in OnReward.
                    click.obj = index;
                    click.onClick += OnReward;
                    break;
                case AbsDailyBonusEvent.DailyState.UPCOMING:
                    GetViewComponent<UISprite>(view, "dailyreward_01_item03").enabled = false;
                    GetViewComponent<UISprite>(view, "dailyreward_01_btn01").enabled = false;
                    GetViewComponent<UISprite>(view, "dailyreward_01_btn02").enabled = true;
                    GetViewComponent<UILabel>(view, "dailyreward_01_txt102").enabled = true;
                    GetViewComponent<UILabel>(view, "dailyreward_01_txt103").enabled = false;
                    GetViewComponent<UILabel>(view, "dailyreward_01_txt104").enabled = false;
                    break;
                case AbsDailyBonusEvent.DailyState.COMPLETE:
                    GetViewComponent<UISprite>(view, "dailyreward_01_item03").enabled = true;
                    GetViewComponent<UISprite>(view, "dailyreward_01_btn01").enabled = false;
                    GetViewComponent<UISprite>(view, "dailyreward_01_btn02").enabled = true;
                    GetViewComponent<UILabel>(view, "dailyreward_01_txt102").enabled = false;
                    GetViewComponent<UILabel>(view, "dailyreward_01_txt103").enabled = false;
                    GetViewComponent<UILabel>(view, "dailyreward_01_txt104").enabled = true;
                    break;
            }
        }
    }

    void OnReward(GameObject go, System.Object obj)
    {
        btnGo = go;

        int index = (int)obj;

        DailyRewardInfo rewardInfo = GetItem(index);

        ShooterDailyBonus.Instance.Reward(index);

        // Redraws every row so each one shows the state it has after the claim.
        Reset();
        // The effect is tied to the clicked button's UIAnchor.
        Singleton<TaskManager>.Instance.Submit(new UIParticleTask(go.GetComponent<UIAnchor>(), "UIHalo103Loader", 1));
    }
}
