/*
 * Loads every AchievementInfo row into the list, then fills each row view from the counter stored
 * under that row's key.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Excel;

/// <summary>
/// 成就(数据表AchievementInfo): 每项是存档中一个统计键值(st_*)要达到的数量, 显示进度与是否达成.
/// </summary>
public class AchievementAdapter : AbsListAdapter<AchievementInfo>
{
    public override void Reset()
    {
        Items = ShooterData.Instance.SelectAll<AchievementInfo>();
        base.Reset();
    }

    public override void ResetView(int index, GameObject view)
    {
        AchievementInfo achievement = GetItem(index);
        // The value is capped at count. For example, count 10 with 14 stored shows 10/10 and turns
        // on the done mark.
        int progress = Mathf.Min(achievement.count, GameContext.Instance.GetKv<int>(achievement.key));
        NGUIRes.SetText(GetViewComponent<UILabel>(view, "achievenment_01_name"), achievement.title);
        NGUIRes.SetText(GetViewComponent<UILabel>(view, "achievenment_01_progress"), progress + "/" + achievement.count);
        GetViewComponent<UISprite>(view, "achievenment_01_done").enabled = progress >= achievement.count;
    }
}
