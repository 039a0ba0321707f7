using UnityEngine;
using System;

public class MathUtils
{


    /// <summary>
    /// Distance the 2 d.
    /// </summary>
    /// <returns>The 2 d.</returns>
    /// <param name="a">First point.</param>
    /// <param name="b">Second point.</param>
    public static float Distance2d(Vector3 a, Vector3 b)
    {
        // Distance on the XZ plane only; y is ignored. Example: (0,5,0) to (3,-2,4) gives 5.
        float dx = a.x - b.x;
        float dz = a.z - b.z;
        return Mathf.Sqrt((dx * dx) + (dz * dz));
    }

    /// <summary>
    /// Heading the specified q.
    /// </summary>
    /// <param name="q">Quaternion.</param>
    /// <returns>The heading.</returns>
    public static float Heading(Quaternion q)
    {
        float y = q.eulerAngles.y;
        // eulerAngles.y is in [0, 360); this maps it to [-180, 180), so 270 becomes -90.
        return (y < 180) ? y : (y - 360);
    }

    #region Bounds

    /// <summary>
    /// To the string.
    /// </summary>
    /// <returns>The string.</returns>
    /// <param name="bounds">Bounds.</param>
    static public string ToString(Bounds bounds)
    {
        return ToString(bounds, false);
    }

    /// <summary>
    /// To the string.
    /// </summary>
    /// <returns>The string.</returns>
    /// <param name="bounds">Bounds.</param>
    /// <param name="asMinMax">If set to <c>true</c> as minimum max.</param>
    static public string ToString(Bounds bounds, bool asMinMax)
    {
        if (asMinMax)
        {
            Vector3 min = bounds.min;
            Vector3 max = bounds.max;
            return string.Format("(min:{0}, {1}, {2} max:{3}, {4}, {5})",
                min.x, min.y, min.z, max.x, max.y, max.z);
        }
        Vector3 center = bounds.center;
        Vector3 extents = bounds.extents;
        return string.Format("(center:{0}, {1}, {2} extents:{3}, {4}, {5})",
            center.x, center.y, center.z, extents.x, extents.y, extents.z);
    }

    #endregion

    /// <summary>
    /// To the string.
    /// </summary>
    /// <returns>The string.</returns>
    /// <param name="v">The Vector3.</param>
    static public string ToString(Vector3 v)
    {
        return string.Format("({0}, {1}, {2})", v.x, v.y, v.z);
    }

    #region math

    public enum InterpType
    {
        LINEAR,     //线性
        EASE_TO,    //正弦，陡升缓和
        EASE_FROM,  //正弦，陡落缓和
        EASE_BETWEEN //正弦，先陡升再陡落
    }

    /// <summary>
    /// Steps one float from a start to an end value over a duration, shaped by an InterpType. Call
    /// InterpTo before Update.
    /// </summary>
    public class Interpolate
    {
        public Interpolate(InterpType interType)
        {
            mInterpType = interType;
        }

        public void InterpTo(float start, float end, float time)
        {
            mStart = start;
            mEnd = end;
            mTime = time;
            mCurrentTime = 0;
            mCurrent = start;
            // A duration of zero or less makes end equal start, so isDone is true at once and
            // Update returns early without dividing by the duration.
            if (mTime <= 0)
            {
                mEnd = mStart;
            }
        }

        public float Get()
        {
            return mCurrent;
        }

        public void SetDone()
        {
            // Only the current value is set; the elapsed time is unchanged, so a later Update
            // recomputes the value from the elapsed time.
            mCurrent = mEnd;
        }
        public bool isDone()
        {
            // float.Epsilon is the smallest positive float, so this is effectively an exact
            // equality test.
            return Mathf.Abs(mCurrent - mEnd) <= float.Epsilon;
        }

        public void Update(float t)
        {
            if (mCurrentTime >= mTime)
            {
                return;
            }
            mCurrentTime += t;
            // Clamped so the normalized time passed to the ease never exceeds 1.
            if (mCurrentTime > mTime)
            {
                mCurrentTime = mTime;
            }
            float time01 = EaseAsType(mInterpType, mCurrentTime / mTime);
            mCurrent = mStart + (mEnd - mStart) * time01;
        }

        public float GetRawTime01()
        {
            // Raw elapsed fraction with no easing, unlike Get.
            return mCurrentTime / mTime;
        }

        public float GetEnd()
        {
            return mEnd;
        }

        public float GetTime()
        {
            return mCurrentTime;
        }

        float mStart;
        float mEnd;
        float mCurrent;
        float mTime;
        float mCurrentTime;
        InterpType mInterpType;
    }


    /// <summary>
    /// Eases as different type.
    /// </summary>
    /// <returns>The as type.</returns>
    /// <param name="type">Type.</param>
    /// <param name="a">Normalized time.</param>
    public static float EaseAsType(InterpType type, float a)
    {
        // Only LINEAR is clamped here; the eased types clamp inside EaseBetween. Any value not
        // listed falls to EaseBetween.
        switch (type)
        {
            case InterpType.LINEAR:
                return Mathf.Clamp01(a);
            case InterpType.EASE_TO:
                return EaseTo(a);
            case InterpType.EASE_FROM:
                return EaseFrom(a);
            default:
                return EaseBetween(a);
        }
    }

    /// <summary>
    /// Eases the between.
    /// </summary>
    /// <returns>The a between.</returns>
    /// <param name="t">Normalized time.</param>
    public static float EaseBetween(float t)
    {
        return EaseBetween(t, 0);
    }

    /// <summary>
    /// Eases the between.
    /// </summary>
    /// <returns>The between.</returns>
    /// <param name="t">Normalized time.</param>
    /// <param name="howLinear">How linear.</param>
    public static float EaseBetween(float t, float howLinear)
    {
        if (t <= 0)
        {
            return 0;
        }
        else if (t >= 1)
        {
            return 1;
        }
        else if (howLinear <= 0.0001f)
        {
            if (t <= 0.5f)
            {
                // Two parabolas meeting at (0.5, 0.5). Example: t=0.25 gives 0.125, t=0.75 gives
                // 0.875.
                return 2 * t * t;
            }
            else
            {
                t = 1 - t;
                return 1 - 2 * t * t;
            }
        }
        else if (howLinear >= 0.9999f)
        {
            return t;
        }

        // tp is the length of each curved end; the middle 1-2*tp is a straight line.
        float tp = 0.5f * (1 - howLinear);
        // Chosen so the parabola meets the line with the same value and slope at tp. Example:
        // howLinear 0.5 gives tp 0.25, a 2.667, slope 1.333, and both pieces give 0.1667 at
        // t=0.25.
        float a = 0.5f / (tp - (tp * tp));

        if (t <= tp)
        {
            return a * t * t;
        }
        else if (t >= (1.0f - tp))
        {
            t = 1 - t;
            return 1 - a * t * t;
        }
        else
        {
            float slope = 2 * a * tp;
            float offset = 0.5f - slope * 0.5f;

            return slope * t + offset;
        }
    }

    /// <summary>
    /// Eases the from.
    /// </summary>
    /// <returns>The from.</returns>
    /// <param name="a">Normalized time.</param>
    public static float EaseFrom(float a)
    {
        return EaseFrom(a, 0);
    }

    /// <summary>
    /// Eases the from.
    /// </summary>
    /// <returns>The from.</returns>
    /// <param name="a">Normalized time.</param>
    /// <param name="howLinear">How linear.</param>
    public static float EaseFrom(float a, float howLinear)
    {
        // Uses the first half of EaseBetween stretched to [0,1]: starts slow and ends at full
        // speed, reaching 1 at a=1. Input above 1 is not capped at 1: a=1.5 gives 1.75.
        return EaseBetween(a * 0.5f, howLinear) * 2;
    }

    /// <summary>
    /// Easies to.
    /// </summary>
    /// <returns>The to.</returns>
    /// <param name="a">Normalized time.</param>
    public static float EaseTo(float a)
    {
        return EaseTo(a, 0);
    }

    /// <summary>
    /// Easies to.
    /// </summary>
    /// <returns>The to.</returns>
    /// <param name="a">Normalized time.</param>
    /// <param name="howLinear">How linear.</param>
    public static float EaseTo(float a, float howLinear)
    {
        // Mirror of EaseFrom: fast start, slow finish, still 0 at 0 and 1 at 1.
        return 1 - EaseFrom(1 - a, howLinear);
    }

    /// <summary>
    /// Wraps the degrees.
    /// </summary>
    /// <returns>The degrees.</returns>
    /// <param name="a">Angle in degrees.</param>
    public static float WrapDegrees(float a)
    {
        // C# % keeps the sign of the dividend, hence the two branches. Example: 190 gives -170,
        // -190 gives 170. 180 maps to -180 but -180 stays 180.
        if (a < 0f)
        {
            return (a - 180) % 360 + 180;
        }
        else
        {
            return (a + 180) % 360 - 180;
        }
    }

    /// <summary>
    /// Rotations the dir.
    /// </summary>
    /// <returns>The dir.</returns>
    /// <param name="a">Start angle.</param>
    /// <param name="b">Target angle.</param>
    public static float RotationDir(float a, float b)
    {
        // Signed shortest turn from a to b. Example: a=350, b=10 gives 20.
        return MathUtils.WrapDegrees(b - a);
    }

    /// <summary>
    /// Heading the specified dir.
    /// </summary>
    /// <returns>The heading.</returns>
    /// <param name="dir">Dir.</param>
    public static float Heading(Vector3 dir)
    {
        // Unity's Vector3 == is approximate, so very short vectors also give 0.
        if (dir == Vector3.zero)
        {
            return 0f;
        }
        // 0 points along +Z and 90 along +X, the inverse of HeadingToVector3.
        return Mathf.Atan2(dir.x, dir.z) * 180.0f / Mathf.PI;
    }

    /// <summary>
    /// Pitch the specified dir.
    /// </summary>
    /// <returns>The pitch.</returns>
    /// <param name="dir">Dir.</param>
    public static float Pitch(Vector3 dir)
    {
        if (dir == Vector3.zero)
        {
            return 0f;
        }
        // The clamp keeps rounding from pushing the ratio past ±1, where Asin returns NaN.
        // Positive means pointing up.
        return Mathf.Asin(Mathf.Clamp(dir.y / dir.magnitude, -1f, 1f)) * 180.0f / Mathf.PI;
    }

    /// <summary>
    /// Headings to vector3.
    /// </summary>
    /// <returns>The to vector3.</returns>
    /// <param name="heading">Heading.</param>
    public static Vector3 HeadingToVector3(float heading)
    {
        // Unit vector on the XZ plane. Example: 90 gives (1, 0, 0).
        float dirX = Mathf.Sin(heading * Mathf.Deg2Rad);
        float dirZ = Mathf.Cos(heading * Mathf.Deg2Rad);

        return new Vector3(dirX, 0, dirZ);
    }


    /// <summary>
    /// Heading to VectorXZ.
    /// </summary>
    /// <returns>The to VectorXZ.</returns>
    /// <param name="heading">Heading.</param>
    public static VectorXZ HeadingToVectorXZ(float heading)
    {
        float dirX = Mathf.Sin(heading * Mathf.Deg2Rad);
        float dirZ = Mathf.Cos(heading * Mathf.Deg2Rad);

        return new VectorXZ(dirX, dirZ);
    }

    /// <summary>
    /// Angle the specified q.
    /// </summary>
    /// <returns>The angle.</returns>
    /// <param name="q">Quaternion.</param>
    public static float Angle(Quaternion q)
    {
        float w = q.w;
        // The clamp keeps Acos defined when w drifts past ±1. The result is 0 to 360 degrees, so q
        // and -q give different angles for the same rotation.
        if (w < -1)
        {
            w = -1f;
        }
        else if (w > 1)
        {
            w = 1f;
        }
        return (Mathf.Acos(w) * 2 * Mathf.Rad2Deg);
    }

    /// <summary>
    /// Forward axis of the specified q.
    /// </summary>
    /// <returns>The forward axis.</returns>
    /// <param name="q">Quaternion.</param>
    public static Vector3 forwardAxis(Quaternion q)
    {
        // Third column of the rotation matrix, which is q applied to +Z; it only holds for a unit
        // quaternion.
        float x = q.x;
        float y = q.y;
        float z = q.z;
        float w = q.w;
        float x2 = x + x;
        float y2 = y + y;
        float yy2 = y * y2;
        float z2 = z + z;
        float xx2 = x * x2;
        float xz2 = x * z2;
        float yz2 = y * z2;
        return new Vector3(xz2 + w * y2, yz2 - w * x2, 1f - (xx2 + yy2));
    }

    /// <summary>
    /// Basiss the transform vector.
    /// </summary>
    /// <returns>The transform vector.</returns>
    /// <param name="q">Quaternion.</param>
    /// <param name="v">The Vector3.</param>
    public static Vector3 TransformVector(Quaternion q, Vector3 v)
    {
        Matrix4x4 m = new Matrix4x4();
        // Zero translation and unit scale, so only the rotation is applied to v.
        m.SetTRS(Vector3.zero, q, new Vector3(1, 1, 1));
        return m.MultiplyPoint3x4(v);
    }

    /// <summary>
    /// Clamps the scale.
    /// </summary>
    /// <returns>The scale.</returns>
    /// <param name="f">Value.</param>
    /// <param name="c1">C1.</param>
    /// <param name="c2">C2.</param>
    /// <param name="s1">S1.</param>
    /// <param name="s2">S2.</param>
    public static float ClampScale(float f, float c1, float c2, float s1, float s2)
    {
        // An empty input range always returns s2.
        if (c2 == c1)
        {
            return s2;
        }
        else if (c2 > c1)
        {
            f = Mathf.Clamp(f, c1, c2);
            // Example: f=5 in [0,10] mapped to [100,200] gives 150.
            return ((f - c1) / (c2 - c1) * (s2 - s1)) + s1;
        }
        else
        {
            // Mathf.Clamp needs min <= max, so the reversed range is clamped on negated values.
            f = -Mathf.Clamp(-f, -c1, -c2);
            return ((f - c1) / (c2 - c1) * (s2 - s1)) + s1;
        }
    }

    #region Ease to

    /// <summary>
    /// Smooths to.
    /// </summary>
    /// <returns>The to.</returns>
    /// <param name="current">Current.</param>
    /// <param name="dest">Dest.</param>
    /// <param name="smoothSpeed">Smooth speed.</param>
    /// <param name="dt">Dt.</param>
    public static float SmoothTo(float current, float dest, float smoothSpeed, float dt)
    {
        return SmoothTo(current, dest, smoothSpeed, dt, 0.002f);
    }

    /// <summary>
    /// Smooths to.
    /// </summary>
    /// <returns>The to.</returns>
    /// <param name="current">Current.</param>
    /// <param name="dest">Dest.</param>
    /// <param name="smoothSpeed">Smooth speed.</param>
    /// <param name="dt">Dt.</param>
    /// <param name="extraMovementEpsilon">Extra movement epsilon.</param>
    public static float SmoothTo(float current, float dest, float smoothSpeed, float dt, float extraMovementEpsilon)
    {
        // Each call covers the fraction f of the remaining gap, plus extraMovementEpsilon units
        // per second so the value arrives in finite time. Example: 0 to 10, speed 5, dt 0.02 moves
        // 1.00004.
        float f = Mathf.Min(smoothSpeed * dt, 1);
        if (f == 1)
        {
            return dest;
        }
        float delta = dest - current;
        float deltaMagnitude = Mathf.Abs(delta);
        if (deltaMagnitude <= extraMovementEpsilon * dt)
        {
            return dest;
        }
        float movement = (delta * f) + (Mathf.Sign(delta) * extraMovementEpsilon * dt);
        if (Mathf.Abs(movement) >= deltaMagnitude)
        {
            // Snaps to dest instead of overshooting.
            return dest;
        }
        return current + movement;
    }


    /// <summary>
    /// Smooths to.
    /// </summary>
    /// <returns>The to.</returns>
    /// <param name="current">Current.</param>
    /// <param name="dest">Dest.</param>
    /// <param name="smoothSpeed">Smooth speed.</param>
    /// <param name="dt">Dt.</param>
    public static Vector3 SmoothTo(Vector3 current, Vector3 dest, float smoothSpeed, float dt)
    {
        return SmoothTo(current, dest, smoothSpeed, dt, 0.002f);
    }

    /// <summary>
    /// Smooths to.
    /// </summary>
    /// <returns>The to.</returns>
    /// <param name="current">Current.</param>
    /// <param name="dest">Dest.</param>
    /// <param name="smoothSpeed">Smooth speed.</param>
    /// <param name="dt">Dt.</param>
    /// <param name="extraMovementEpsilon">Extra movement epsilon.</param>
    public static Vector3 SmoothTo(Vector3 current, Vector3 dest, float smoothSpeed, float dt, float extraMovementEpsilon)
    {
        float f = Mathf.Min(smoothSpeed * dt, 1);
        if (f == 1)
        {
            return dest;
        }
        Vector3 delta = dest - current;
        float deltaMagnitude = delta.magnitude;
        // When dt and the epsilon are not negative, this also returns on a zero delta before the
        // division below.
        if (deltaMagnitude <= extraMovementEpsilon * dt)
        {
            return dest;
        }
        Vector3 movement = (delta * f) + (delta / deltaMagnitude * extraMovementEpsilon * dt);
        // Squared lengths are compared to avoid a square root.
        if (movement.sqrMagnitude >= (deltaMagnitude * deltaMagnitude))
        {
            return dest;
        }
        return current + movement;
    }
    #endregion

    #endregion
}
