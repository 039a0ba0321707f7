/*
 * Groups the covers under one object and picks a random free one; a generic subclass adds a
 * scene-wide instance that is found on first use or set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 掩体组: 子物体上的掩体.
/// </summary>
public abstract class AbsBlindageGroup : MonoBehaviour
{
	public List<AbsBlindage> blindages = new List<AbsBlindage>();

	public virtual void Awake()
	{
		// Adds to whatever the list already holds, so a cover also listed by hand appears twice
		// and is twice as likely to be picked; covers on this object itself are included.
		blindages.AddRange(GetComponentsInChildren<AbsBlindage>());
	}

	public virtual AbsBlindage RandomAvailableBlindage()
	{
		return AbsBlindage.RandomAvailable(blindages);
	}
}

/// <summary>
/// 场景中唯一的掩体组, 带默认掩体.
/// </summary>
public abstract class AbsSingletonBlindageGroup<T> : AbsBlindageGroup where T : AbsSingletonBlindageGroup<T>
{
	private static T sInstance;

	public AbsBlindage defaultBlindage;

	public static T Instance
	{
		get
		{
			// Before any Awake has run, the first active object of type T in the scene is used;
			// Awake then replaces it with the group that is awakening.
			if (sInstance == null)
			{
				sInstance = (T)FindObjectOfType(typeof(T));
			}
			return sInstance;
		}
	}

	public override void Awake()
	{
		base.Awake();
		sInstance = (T)this;
	}
}
