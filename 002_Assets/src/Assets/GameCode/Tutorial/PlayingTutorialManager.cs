/*
 * Init adds no steps, so StartTutorial starts nothing; Awake stores the latest instance in
 * sInstance.
 */
using Jalrinor.Tutorials;

/// <summary>
/// 战斗中的教程管理, 运行中时返回键不离开战斗.
/// </summary>
public class PlayingTutorialManager : AbsTutorialManager
{
	public static PlayingTutorialManager sInstance;

	void Awake()
	{
		sInstance = this;
	}

	public override void Init()
	{
	}
}
