/*
 * Small static helpers: a device-tier check, layer-mask arithmetic, and string formatting for
 * player names, numbers, countdowns and byte sizes.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// 设备档次: 高端设备开启动画, 特效, 下载等.
/// </summary>
public static class SysInfoManager
{
	public static bool IsSysLevelHigh
	{
		// systemMemorySize is in megabytes, so this needs more than 1024 MB and at least two
		// cores.
		get { return SystemInfo.systemMemorySize > 1024 && SystemInfo.processorCount > 1; }
	}
}

public static class LayerHelper
{
	public static int Layer(string name)
	{
		// Turns a layer index into a single-bit mask: layer 8 gives 256.
		return 1 << LayerMask.NameToLayer(name);
	}

	public static int Layer(int layer)
	{
		return 1 << layer;
	}

	/// <summary>
	/// 除这些层以外的所有层.
	/// </summary>
	public static int ExceptLayer(params int[] layers)
	{
		int mask = 0;
		foreach (int layer in layers)
		{
			mask |= 1 << layer;
		}
		// Example: layers 8 and 9 give ~768, every bit except those two; with no layers the result
		// is -1, which covers all layers.
		return ~mask;
	}

	public static void SetLayer(GameObject go, int layer)
	{
		// Includes go itself and its inactive descendants.
		foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
		{
			t.gameObject.layer = layer;
		}
	}
}

public static class StringUtils
{
	/// <summary>
	/// 玩家名字只留字母, 数字, 空格和下划线.
	/// </summary>
	public static string Name(string name)
	{
		StringBuilder sb = new StringBuilder();
		foreach (char c in name ?? "")
		{
			// char.IsLetterOrDigit accepts Unicode letters and digits, not only ASCII; "a-b c"
			// becomes "ab c".
			if (char.IsLetterOrDigit(c) || c == ' ' || c == '_')
			{
				sb.Append(c);
			}
		}
		return sb.ToString();
	}

	/// <summary>
	/// "3.0" -> "3"
	/// </summary>
	public static string FloatStrToIntStr(string value)
	{
		float f;
		// Parses with the invariant culture and truncates toward zero: "3.7" gives "3" and "-2.5"
		// gives "-2"; text that does not parse comes back unchanged.
		return float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? ((int)f).ToString() : value;
	}

	/// <summary>
	/// 倒计时, 毫秒时间戳: "1d 02:03:04" 或 "02:03:04".
	/// </summary>
	public static string ToCountDown(long endMs, long nowMs)
	{
		// A past end time clamps to zero, giving "00:00:00", and leftover milliseconds are
		// dropped. Example: 93784000 ms left is 1 day 2 h 3 min 4 s, shown as "1d 02:03:04".
		TimeSpan left = TimeSpan.FromMilliseconds(Math.Max(0, endMs - nowMs));
		string hms = string.Format("{0:00}:{1:00}:{2:00}", left.Hours, left.Minutes, left.Seconds);
		return left.Days > 0 ? left.Days + "d " + hms : hms;
	}

	public static string ToSize(this long size)
	{
		// 1536 gives "1.5KB" and 1048576 gives "1.0MB"; sizes under 1 MB are always shown in KB.
		if (size >= 1024 * 1024)
		{
			return (size / 1024f / 1024f).ToString("0.0") + "MB";
		}
		return (size / 1024f).ToString("0.0") + "KB";
	}
}
