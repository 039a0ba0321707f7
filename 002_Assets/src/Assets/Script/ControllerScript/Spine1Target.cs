using UnityEngine;

public class Spine1Target : MonoBehaviour {

    public Transform cameraTransform;
    public Transform selfTransform;

	// Use this for initialization
	void Awake () {
        selfTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
        selfTransform.position = cameraTransform.position + cameraTransform.forward * 10;
	}
}
