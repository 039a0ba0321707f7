/*
 * A cover point holds at most one shirker at a time: IsAvailable is true only while the available
 * flag is set and no shirker is recorded. OnGoto, OnPreArrive and OnArrive each record the given
 * shirker, and OnLeave frees the cover. Destroy marks the cover unavailable and raises Die through
 * onItemEvent from the base controller. RandomAvailable picks one free cover uniformly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 掩体类型.
/// </summary>
public enum BlindageType
{
	None,
}

/// <summary>
/// 掩体: 同时只容一个掩蔽者; 被摧毁后不再可用, 并以Die事件通知掩蔽者.
/// </summary>
public class AbsBlindage : AbsItemController<BlindageStateType>, IBlindage
{
	/// <summary>
	/// 掩体的相机角度范围与掩蔽动作.
	/// </summary>
	[Serializable]
	public class BlindageInfo
	{
		public AbsSoldierController.AnimType animType;
		public Vector2 idleEulerXRange;
		public Vector2 idleEulerYRange;
		public Vector2 aimEulerXRange;
		public Vector2 aimEulerYRange;
		public Vector2 sniperEulerXRange;
		public Vector2 sniperEulerYRange;
	}

	public BlindageInfo blindageInfo = new BlindageInfo();
	/// <summary>
	/// 掩蔽者站的位置.
	/// </summary>
	public Transform shirkerPosition;
	public AbsBlindage lastBlindage;
	public AbsBlindage nextBlindage;
	public BlindageType bType;
	public bool available = true;

	private IShirker currentShirker;

	public BlindageType BType
	{
		get { return bType; }
		set { bType = value; }
	}

	/// <summary>
	/// Setting through the interface casts to AbsBlindage, so only AbsBlindage instances can be
	/// linked.
	/// </summary>
	public IBlindage LastBlindage
	{
		get { return lastBlindage; }
		set { lastBlindage = (AbsBlindage)value; }
	}

	public IBlindage NextBlindage
	{
		get { return nextBlindage; }
		set { nextBlindage = (AbsBlindage)value; }
	}

	public IShirker CurrentShirker
	{
		get { return currentShirker; }
		set { currentShirker = value; }
	}

	public bool IsAvailable
	{
		// Setting IsAvailable changes only the flag; an occupied cover stays unavailable until its
		// shirker leaves.
		get { return available && currentShirker == null; }
		set { available = value; }
	}

	public void OnLeave(IShirker shirker)
	{
		// Only the recorded shirker can free the cover; a leave from any other shirker is ignored.
		if (currentShirker == shirker)
		{
			currentShirker = null;
		}
	}

	public void OnGoto(IShirker shirker)
	{
		// Claims the cover even if another shirker holds it, replacing that shirker without
		// telling it.
		currentShirker = shirker;
	}

	public void OnPreArrive(IShirker shirker)
	{
		currentShirker = shirker;
	}

	public void OnArrive(IShirker shirker)
	{
		currentShirker = shirker;
	}

	public void Destroy(BlindageType blindageType)
	{
		bType = blindageType;
		available = false;
		currentShirker = null;
		if (onItemEvent != null)
		{
			onItemEvent(this, BlindageStateType.Die);
		}
	}

	/// <summary>
	/// 随机取一个可用的掩体, 没有时为null.
	/// </summary>
	public static AbsBlindage RandomAvailable(IEnumerable<AbsBlindage> blindages)
	{
		List<AbsBlindage> list = new List<AbsBlindage>();
		foreach (AbsBlindage blindage in blindages)
		{
			if (blindage != null && blindage.IsAvailable)
			{
				list.Add(blindage);
			}
		}
		// Random.Range with int bounds excludes the upper bound, so every index from 0 to Count-1
		// is equally likely; null entries were already skipped.
		return list.Count > 0 ? list[UnityEngine.Random.Range(0, list.Count)] : null;
	}
}
