/*
 * Moves this object along a CameraPath: Start seeds the cached pose from the transform and
 * initializes the spline, then each frame evaluates the path at mPathT and writes the result back
 * to the transform.
 */
using UnityEngine;

public class CameraPathTest : MonoBehaviour
{
    public CameraPath cameraPath;
    float mPathT;

    Vector3 mPathPosition = Vector3.zero;
    Quaternion mPathRotation = Quaternion.identity;
    LookNode.LookConstraints lookConstraints = new LookNode.LookConstraints();

    // Use this for initialization
    void Start()
    {
        mPathPosition = transform.position;
        mPathRotation = transform.rotation;
        cameraPath.InitSpline();
    }

    // Update is called once per frame
    void Update()
    {
        // The cached pose and look constraints go by ref, so Evaluate can update them; this relies
        // on InitSpline having run in Start.
        cameraPath.Evaluate(mPathT, ref mPathPosition, ref mPathRotation, ref lookConstraints);

        Vector3 eulers = Vector3.zero;
        Quaternion rotation = Quaternion.identity;

        eulers = mPathRotation.eulerAngles;
        Vector3 position = mPathPosition;
        rotation = Quaternion.Euler(eulers);
        transform.position = position;
        transform.rotation = rotation;
    }
}
