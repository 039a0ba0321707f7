/*
 * Maps asset and scene names to lowercase AssetBundle names and to bundle file names.
 */
using System;

/// <summary>
/// 资源包命名: 包名为资源名的小写(Unity的包名只用小写), 文件为包名.unity3d;
/// 安装包自带的场景(ShooterScene)不在包中.
/// </summary>
public class AssetBundleLoader : Jalrinor.Cs.Singleton<AssetBundleLoader>
{
	public const string EXT = ".unity3d";

	public string GetAssetBundleName(string assetName)
	{
		return assetName.ToLower();
	}

	/// <summary>
	/// 场景所在的包文件名, 不在包中则为空.
	/// </summary>
	public string GetAssetBundleNameWithExt(string sceneName)
	{
		// For example, "ShooterMain" gives an empty string and "Forest" gives "forest.unity3d".
		return Enum.IsDefined(typeof(ShooterScene), sceneName) ? string.Empty : GetAssetBundleName(sceneName) + EXT;
	}
}
