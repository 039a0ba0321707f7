using UnityEngine;

public class CrosshairLookAt : MonoBehaviour {
    public Vector3 target;

    public Transform childTrans;
    public Transform horizontalTrans;
    public Transform verticalTrans;

    private void Awake() {
    }

    // Update is called once per frame
    private void LateUpdate() {
    }
}
