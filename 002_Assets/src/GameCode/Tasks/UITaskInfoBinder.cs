/*
 * Fills a task's name label, an optional ID label and a star sprite that is filled when the task
 * is finished and an empty frame otherwise.
 */
using Jalrinor.Excel;

/// <summary>
/// 任务信息显示: 名称, 编号(可无), 完成星.
/// </summary>
public class UITaskInfoBinder : AbsShooterNormalTask
{
	string nameLabel;
	string idLabel;
	string starSprite;
	TaskInfo taskInfo;

	public UITaskInfoBinder(string nameLabel, string idLabel, string starSprite, TaskInfo taskInfo)
	{
		this.nameLabel = nameLabel;
		this.idLabel = idLabel;
		this.starSprite = starSprite;
		this.taskInfo = taskInfo;
	}

	public override void OnProccess()
	{
		NGUIRes.SetText(goPool.FindComponent<UILabel>(nameLabel), taskInfo.name);
		// A null idLabel skips the ID text.
		if (idLabel != null)
		{
			NGUIRes.SetText(goPool.FindComponent<UILabel>(idLabel), taskInfo.ID);
		}
		NGUIRes.SetIcon(starSprite, taskInfo.IsFinished() ? "UI/All0.star_01" : "UI/All0.starframe_01");
	}
}
