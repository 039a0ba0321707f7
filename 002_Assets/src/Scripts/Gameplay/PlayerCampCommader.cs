/*
 * Subclasses CampCommander, running only the base Awake logic.
 */
using Jalrinor.Shooter.Messages;
using UnityEngine;
public class PlayerCampCommader : CampCommander
{
	public override void Awake()
	{
		// Without this call, the override would skip CampCommander's Awake.
		base.Awake();
	}

	public void Start()
	{
	}
}
