/*
 * Picks a random free cover among all active AbsBlindage components in the scene, searched again
 * on every call, and leaves out covers on the given object itself; covers on its children are
 * still candidates.
 */
using Jalrinor.Cs;
using UnityEngine;

/// <summary>
/// 场景中所有掩体.
/// </summary>
public class BlindageManager : SingletonScript<BlindageManager>
{
	/// <summary>
	/// 随机取一个可用的掩体(不含go自身上的).
	/// </summary>
	public AbsBlindage RandomAvailbleBlindage(GameObject go)
	{
		return AbsBlindage.RandomAvailable(System.Array.FindAll(FindObjectsOfType<AbsBlindage>(), b => b.gameObject != go));
	}
}
