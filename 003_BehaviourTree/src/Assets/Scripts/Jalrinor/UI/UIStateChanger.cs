using UnityEngine;

/// <summary>
/// UI状态变化
/// </summary>
public class UIStateChanger : MonoBehaviour
{
	/// <summary>
	/// 要变化的状态名，如：Show、Hide。
	/// </summary>
	public string stateName;

	void Start()
	{

	}
}
