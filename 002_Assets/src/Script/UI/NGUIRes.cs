/*
 * Extension helpers for NGUI widgets that do nothing when the widget is null.
 */
using UnityEngine;

/// <summary>
/// NGUI资源: 图标"图集路径.精灵名", 文字, 颜色; 控件为空时不做.
/// </summary>
public static class NGUIRes
{
	public static void SetIcon(this UISprite sprite, string icon, bool pixelPerfect = false)
	{
		if (sprite == null || string.IsNullOrEmpty(icon))
		{
			return;
		}
		// Example: "ui/Common.icon_gold" gives the atlas name "Common" and the sprite "icon_gold";
		// the split is at the last dot, so sprite names cannot contain a dot.
		int dot = icon.LastIndexOf('.');
		string atlasPath = dot < 0 ? "" : icon.Substring(0, dot);
		string atlasName = atlasPath.Substring(atlasPath.LastIndexOf('/') + 1);
		// Scans every loaded UIAtlas, inactive ones included; if several share the name the last
		// one found is used, and with no match the sprite keeps its current atlas.
		foreach (UIAtlas atlas in Resources.FindObjectsOfTypeAll<UIAtlas>())
		{
			if (atlas.name == atlasName)
			{
				sprite.atlas = atlas;
			}
		}
		sprite.spriteName = icon.Substring(dot + 1);
	}

	public static void SetIcon(string widgetName, string icon)
	{
		SetIcon(GameObjectPool.Instance.FindComponent<UISprite>(widgetName), icon);
	}

	public static void SetText(this UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}

	public static void SetColor(this UILabel label, Color color)
	{
		if (label != null)
		{
			label.color = color;
		}
	}
}
