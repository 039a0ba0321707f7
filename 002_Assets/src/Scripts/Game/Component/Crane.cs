using UnityEngine;

public class Crane : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		// Loop mode is set before the crossfade so the clip repeats endlessly.
		animation["Take 001"].wrapMode = WrapMode.Loop;
		animation.CrossFade("Take 001");
	}
}
