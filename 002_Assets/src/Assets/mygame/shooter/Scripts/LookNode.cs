/*
 * Marks one point of a camera path and carries the angular limits within which the camera may look
 * from it. LookConstraints holds the left, right, up and down angles plus a sight-line length, and
 * its property setters keep them in range. Scene-view gizmos show the node as a sphere with its
 * axes and, when selected, the outline of allowed directions.
 */
using UnityEngine;
using System;

[ExecuteInEditMode()]
public class LookNode : MonoBehaviour
{
    [System.Serializable]
    public class LookConstraints
    {
        /// <summary>
        /// 限制角度的上限;
        /// </summary>
        public readonly float maxAngle = 179.0f;
        /// <summary>
        /// 左边
        /// </summary>
        [SerializeField]
        float m_left = 70.0f;

        /// <summary>
        /// 右边
        /// </summary>            
        [SerializeField]
        float m_right = 70.0f;

        /// <summary>
        /// 上边
        /// </summary>
        [SerializeField]
        float m_up = 30.0f;

        /// <summary>
        /// 下边 
        /// </summary>
        [SerializeField]
        float m_down = 30.0f;

        /// <summary>
        /// 摄像机的视线长度　
        /// </summary>
        [SerializeField]
        float m_lineLength = 10.0f;

        /// <summary>
        /// The angle setters clamp to the range 0 to maxAngle, so 200 becomes 179 and -5 becomes 0.
        /// Values written straight into the serialized fields, such as Inspector edits, bypass this
        /// clamping.
        /// </summary>
        public float LeftAngle { get { return m_left; } set { m_left = Mathf.Clamp(value, 0, maxAngle); } }
        public float RightAngle { get { return m_right; } set { m_right = Mathf.Clamp(value, 0, maxAngle); } }
        public float UpAngle { get { return m_up; } set { m_up = Mathf.Clamp(value, 0, maxAngle); } }
        public float DownAngle { get { return m_down; } set { m_down = Mathf.Clamp(value, 0, maxAngle); } }
        /// <summary>
        /// Length is held at 0.01 or more, so 0 or a negative value becomes 0.01.
        /// </summary>
        public float LineLength { get { return m_lineLength; } set { m_lineLength = Mathf.Max(0.01f, value); } }
    }

    public LookConstraints lookConstraints;

    private void DrawGizmo(Color c)
    {
        c.a = 0.5f;
        // A translation-only matrix places the sphere at the node. The axis lines then use
        // world-space unit direction vectors drawn out from that point.
        Gizmos.matrix = Matrix4x4.TRS(transform.position, Quaternion.identity, Vector3.one);
        Gizmos.color = c;
        Gizmos.DrawSphere(Vector3.zero, 1.0f);

        Gizmos.color = Color.red;
        Gizmos.DrawLine(Vector3.zero, transform.right);

        Gizmos.color = Color.green;
        Gizmos.DrawLine(Vector3.zero, transform.up);

        Gizmos.color = Color.blue;
        Gizmos.DrawLine(Vector3.zero, transform.forward);

        // Resetting to identity is needed because DrawViewConstraintsGizmo, called next when the
        // node is selected, passes world positions.
        Gizmos.matrix = Matrix4x4.identity;
        Gizmos.color = c;
    }

    void DrawViewConstraintsGizmo()
    {
        float dist = this.lookConstraints.LineLength;
        Transform transform = this.gameObject.transform;
        Vector3 pos = transform.position;
        Vector3 dir = dist * transform.forward;
        Vector3 central = pos + dir;

        // Unity rotations are left-handed: a positive angle about right tilts forward downward,
        // and one about up turns it right. The up and left rotations therefore use negated angles.
        Quaternion qYpos = Quaternion.AngleAxis(-this.lookConstraints.UpAngle, transform.right);
        Quaternion qYneg = Quaternion.AngleAxis(this.lookConstraints.DownAngle, transform.right);

        Quaternion qXpos = Quaternion.AngleAxis(-this.lookConstraints.LeftAngle, transform.up);
        Quaternion qXneg = Quaternion.AngleAxis(this.lookConstraints.RightAngle, transform.up);

        Vector3 upVCtr = pos + MathUtils.TransformVector(qYpos, dir);
        Vector3 downVCtr = pos + MathUtils.TransformVector(qYneg, dir);

        Vector3 leftVCtr = pos + MathUtils.TransformVector(qXpos, dir);
        Vector3 rightVCtr = pos + MathUtils.TransformVector(qXneg, dir);


        // Each limit is drawn as one line from the node and one from the forward point at
        // LineLength, outlining four sides around the blue centre line.
        Gizmos.color = Color.green;
        Gizmos.DrawLine(central, upVCtr);
        Gizmos.DrawLine(pos, upVCtr);

        Gizmos.color = Color.yellow;
        Gizmos.DrawLine(central, downVCtr);
        Gizmos.DrawLine(pos, downVCtr);


        Gizmos.color = new Color(1.0f, 0.5f, 0.25f, 1.0f);  //橙色
        Gizmos.DrawLine(central, leftVCtr);
        Gizmos.DrawLine(pos, leftVCtr);

        Gizmos.color = Color.red;
        Gizmos.DrawLine(central, rightVCtr);
        Gizmos.DrawLine(pos, rightVCtr);

        Gizmos.color = Color.blue;
        Gizmos.DrawLine(pos, central);
    }

    void OnDrawGizmos()
    {
        DrawGizmo(Color.green);
    }

    void OnDrawGizmosSelected()
    {
        DrawGizmo(Color.yellow);
        DrawViewConstraintsGizmo();
    }
}
