/*
 * Keeps the most recently awakened instance as a static singleton that survives scene loads and
 * holds a string callback set through SetCallback.
 */
using UnityEngine;
using System;

public class AdPayCallback : MonoBehaviour {

	private Action<string> callback;
	private static AdPayCallback mInstance;
	public static AdPayCallback Instance {
		get {
			return mInstance;
		}
	}

	void Awake() {
		Debug.Log ("+++AdPayCallback Awake: ");
		mInstance = this;
		DontDestroyOnLoad (this.gameObject);
	}

	public void SetCallback(Action<string> action){
		this.callback = action;
	}

}
