using System;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.UI;

/// <summary>
/// 成就: 每项是存档中一个统计键值(st_*)要达到的数量, 显示进度与是否达成.
/// </summary>
public class AchievementAdapter : AbsListAdapter<AchievementAdapter.Achievement>
{
    [Serializable]
    public class Achievement
    {
        public string title;
        public string key;
        public int count;
    }

    public List<Achievement> achievements = new List<Achievement>();

    public override void Reset()
    {
        Items = achievements;
        base.Reset();
    }

    public override void ResetView(int index, GameObject view)
    {
        Achievement achievement = GetItem(index);
        int progress = Mathf.Min(achievement.count, GameContext.Instance.GetKv<int>(achievement.key));
        NGUIRes.SetText(GetViewComponent<UILabel>(view, "achievenment_01_name"), achievement.title);
        NGUIRes.SetText(GetViewComponent<UILabel>(view, "achievenment_01_progress"), progress + "/" + achievement.count);
        GetViewComponent<UISprite>(view, "achievenment_01_done").enabled = progress >= achievement.count;
    }
}
