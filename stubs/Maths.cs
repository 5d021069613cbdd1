// Stand-in for the Unity engine's vector and rotation maths, computed for real.
using System;

namespace UnityEngine;

public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z) {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public Vector3 normalized {
        get {
            float length = Distance(this, new Vector3());
            // Only an exact zero length is returned unchanged here. Unity returns zero for any
            // length below a small epsilon.
            return length > 0 ? new Vector3(x / length, y / length, z / length) : this;
        }
    }

    public static float Distance(Vector3 a, Vector3 b) {
        Vector3 d = a - b;
        return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
        float distance = Distance(current, target);
        if (distance <= maxDistanceDelta) {
            return target;
        }
        Vector3 d = target - current;
        float k = maxDistanceDelta / distance;
        return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
    }

    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public struct Quaternion {
    System.Numerics.Quaternion value;

    public static Quaternion identity => new Quaternion { value = System.Numerics.Quaternion.Identity };

    public static Quaternion LookRotation(Vector3 forward) {
        Vector3 f = forward.normalized;
        if (f.x == 0 && f.y == 0 && f.z == 0) {
            return identity;
        }
        float yaw = (float)Math.Atan2(f.x, f.z), pitch = -(float)Math.Asin(Math.Clamp(f.y, -1, 1));
        return new Quaternion { value = System.Numerics.Quaternion.CreateFromYawPitchRoll(yaw, pitch, 0) };
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
        new Quaternion { value = System.Numerics.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)) };
}
