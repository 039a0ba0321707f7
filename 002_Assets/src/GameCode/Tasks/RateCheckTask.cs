/*
 * Shows the rate prompt while the PlayerPrefs flag reads 0, which is also what a missing key
 * returns. Accepting sets the flag, closes the prompt and opens a store URL built from the bundle
 * identifier; declining only closes it.
 */
using UnityEngine;

/// <summary>
/// 升级后请玩家评分, 评过不再问.
/// </summary>
public class RateCheckTask : AbsShooterNormalTask
{
	const string KEY_RATED = "KEY_RATED";

	public override void OnProccess()
	{
		if (PlayerPrefs.GetInt(KEY_RATED) == 0)
		{
			ChangeState("STATE_RATE", new TipsDialog.Message(string.Empty, "Rate Us",
				"Enjoying the battle, Soldier?\nPlease rate us!", "RATE", delegate
				{
					PlayerPrefs.SetInt(KEY_RATED, 1);
					BackState();
					Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
				}, delegate
				{
					BackState();
				}));
		}
	}
}
