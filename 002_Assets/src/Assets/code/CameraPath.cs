/*
 * Builds a smoothed camera path from an ordered list of LookNode objects and samples it by a 0 to
 * 1 position. InitSpline copies each node's position, Euler angles and look limits. It gives every
 * node a time equal to its share of the summed straight-line distance, then keys one
 * AnimationCurve per channel at those times. Both Evaluate overloads read every channel at one
 * eased time, so InitSpline must run after the last node change and before either is called. The
 * gizmos draw the raw node-to-node polyline, not the curves.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode()]
public class CameraPath : MonoBehaviour
{

    /// <summary>
    /// Snapshot taken by InitSpline; moving a LookNode afterwards leaves the curves unchanged until
    /// InitSpline runs again.
    /// </summary>
    private Node[] mSplineNode;
    /// <summary>
    /// Holds one curve per CurveType entry, indexed by its integer value; Count only sizes this
    /// array.
    /// </summary>
    private AnimationCurve[] mCurves;

    private enum CurveType
    {
        X,
        Y,
        Z,
        EulerX,
        EulerY,
        LookLeft,
        LookRight,
        LookUp,
        LookDown,
        Count
    }

    private class Node
    {
        public LookNode lookNode;
        public float time;
        public Vector3 position;
        public Vector3 eulers;
        public LookNode.LookConstraints lookConstraints;
    }


    /// <summary>
    /// List order is path order, and the entry at index 0 starts the path at time 0.
    /// </summary>
    [SerializeField]
    List<LookNode> mNodes = new List<LookNode>();

    public List<LookNode> Nodes { get { return mNodes; } }

    public float PathLength { get; private set; }

    public void InitSpline()
    {
        mSplineNode = new Node[mNodes.Count];
        for (int i = 0; i < mSplineNode.Length; ++i)
        {
            Node node = new Node();
            node.lookNode = mNodes[i];
            node.position = mNodes[i].transform.position;
            node.eulers = mNodes[i].transform.eulerAngles;
            node.lookConstraints = mNodes[i].lookConstraints;
            mSplineNode[i] = node;
        }

        // Times come from cumulative chord length. For example, three nodes with gaps of 3 and 4
        // units get times 0, 3/7 and 1, and PathLength becomes 7. Node 0 keeps its default time of
        // 0 because both loops start at index 1.
        float pathlength = 0;
        for (int i = 1; i < mSplineNode.Length; ++i)
        {
            float segLength = (mSplineNode[i].position - mSplineNode[i - 1].position).magnitude;
            pathlength += segLength;
            mSplineNode[i].time = pathlength;
        }

        for (int i = 1; i < mSplineNode.Length; ++i)
        {
            mSplineNode[i].time /= pathlength;
        }

        PathLength = pathlength;

        mCurves = null;
        mCurves = new AnimationCurve[(int)CurveType.Count];

        // One buffer is reused for all nine channels; each loop overwrites every slot before
        // SetCurveKeys reads it.
        float[] buffer = new float[mSplineNode.Length];

        for (int i = 0; i < mSplineNode.Length; ++i)
        {
            buffer[i] = mSplineNode[i].position.x;
        }
        SetCurveKeys(buffer, CurveType.X);

        for (int i = 0; i < mSplineNode.Length; ++i)
        {
            buffer[i] = mSplineNode[i].position.y;
        }
        SetCurveKeys(buffer, CurveType.Y);

        for (int i = 0; i < mSplineNode.Length; ++i)
        {
            buffer[i] = mSplineNode[i].position.z;
        }
        SetCurveKeys(buffer, CurveType.Z);

        // Only the X and Y Euler angles are keyed, so evaluated rotations have zero roll. Angles
        // are blended as plain numbers, so neighbouring values of 350 and 10 pass through 180
        // rather than 0.
        for (int i = 0; i < mSplineNode.Length; ++i)
        {
            buffer[i] = mSplineNode[i].eulers.x;
        }
        SetCurveKeys(buffer, CurveType.EulerX);

        for (int i = 0; i < mSplineNode.Length; ++i)
        {
            buffer[i] = mSplineNode[i].eulers.y;
        }
        SetCurveKeys(buffer, CurveType.EulerY);

        for (int i = 0; i < mSplineNode.Length; ++i)
        {
            buffer[i] = mSplineNode[i].lookConstraints.LeftAngle;
        }
        SetCurveKeys(buffer, CurveType.LookLeft);

        for (int i = 0; i < mSplineNode.Length; ++i)
        {
            buffer[i] = mSplineNode[i].lookConstraints.RightAngle;
        }
        SetCurveKeys(buffer, CurveType.LookRight);

        for (int i = 0; i < mSplineNode.Length; ++i)
        {
            buffer[i] = mSplineNode[i].lookConstraints.UpAngle;
        }
        SetCurveKeys(buffer, CurveType.LookUp);

        for (int i = 0; i < mSplineNode.Length; ++i)
        {
            buffer[i] = mSplineNode[i].lookConstraints.DownAngle;
        }
        SetCurveKeys(buffer, CurveType.LookDown);
    }

    /// <summary>
    /// Keys array[i] at node i's time, so the array must be as long as mSplineNode. Each key's
    /// tangents are then smoothed with weight 0.
    /// </summary>
    private void SetCurveKeys(float[] array, CurveType whichCurve)
    {
        AnimationCurve curve = new AnimationCurve();
        int i = 0;
        int j = 0;
        for (i = 0; i < array.Length; ++i)
        {
            curve.AddKey(mSplineNode[i].time, array[i]);
        }

        // Smoothing runs only after all keys exist, because a key's smoothed tangent depends on
        // its neighbouring keys.
        for (j = 0; j < array.Length; ++j)
        {
            curve.SmoothTangents(j, 0);
        }

        mCurves[(int)whichCurve] = curve;
    }

    /// <summary>
    /// Samples position and rotation at unitPositon after easing it through MathUtils.EaseBetween.
    /// The second argument is one minus twice the reciprocal of PathLength; a 20-unit path gives 1
    /// - 2 * 0.05 = 0.9.
    /// </summary>
    public void Evaluate(float unitPositon, ref Vector3 position, ref Quaternion rotation)
    {
        float stepX2 = 1.0f / PathLength;
        float t = MathUtils.EaseBetween(unitPositon, 1.0f - stepX2 * 2);
        position.x = mCurves[(int)CurveType.X].Evaluate(t);
        position.y = mCurves[(int)CurveType.Y].Evaluate(t);
        position.z = mCurves[(int)CurveType.Z].Evaluate(t);

        Vector3 Eulers = Vector3.zero;
        Eulers.x = mCurves[(int)CurveType.EulerX].Evaluate(t);
        Eulers.y = mCurves[(int)CurveType.EulerY].Evaluate(t);
        rotation = Quaternion.Euler(Eulers);
    }

    /// <summary>
    /// Samples the same way as the overload above and also writes the four look limits into the
    /// caller's lookConstraints. That object must be non-null, and the values pass through its
    /// clamping setters.
    /// </summary>
    public void Evaluate(float unitPositon, ref Vector3 position, ref Quaternion rotation, ref LookNode.LookConstraints lookConstraints)
    {
        float stepX2 = 1.0f / PathLength;
        float t = MathUtils.EaseBetween(unitPositon, 1.0f - stepX2 * 2);
        position.x = mCurves[(int)CurveType.X].Evaluate(t);
        position.y = mCurves[(int)CurveType.Y].Evaluate(t);
        position.z = mCurves[(int)CurveType.Z].Evaluate(t);

        Vector3 Eulers = Vector3.zero;
        Eulers.x = mCurves[(int)CurveType.EulerX].Evaluate(t);
        Eulers.y = mCurves[(int)CurveType.EulerY].Evaluate(t);
        rotation = Quaternion.Euler(Eulers);

        lookConstraints.LeftAngle = mCurves[(int)CurveType.LookLeft].Evaluate(t);
        lookConstraints.RightAngle = mCurves[(int)CurveType.LookRight].Evaluate(t);
        lookConstraints.UpAngle = mCurves[(int)CurveType.LookUp].Evaluate(t);
        lookConstraints.DownAngle = mCurves[(int)CurveType.LookDown].Evaluate(t);
    }

    private void DrawGizmo(Color c, float alpha)
    {
        c.a = alpha;

        Gizmos.matrix = Matrix4x4.identity;
        Gizmos.color = c;
        // Draws straight segments between consecutive nodes and skips any pair with a missing
        // node, so the gizmo shows the control polygon, not the smoothed curve.
        for (int i = 0; i < mNodes.Count - 1; i++)
        {
            if (mNodes[i] != null && mNodes[i + 1] != null)
                Gizmos.DrawLine(mNodes[i].transform.position, mNodes[i + 1].transform.position);
        }
    }

    /// <summary>
    /// Half alpha when unselected and full alpha when selected set the path apart in the scene
    /// view.
    /// </summary>
    void OnDrawGizmos()
    {
        DrawGizmo(Color.magenta, .5f);
    }

    void OnDrawGizmosSelected()
    {
        DrawGizmo(Color.magenta, 1f);
    }
}
