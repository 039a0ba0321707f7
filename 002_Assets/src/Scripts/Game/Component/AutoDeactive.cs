/*
 * Deactivates its GameObject and all descendants as soon as it awakes.
 */
using UnityEngine;

public class AutoDeactive : MonoBehaviour {
	
	void Awake()
	{
		gameObject.SetActiveRecursively(false);
	}
}
