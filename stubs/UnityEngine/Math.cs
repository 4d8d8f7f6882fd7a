// Stand-in for the Unity engine, not Unity's own code: the value types that the scripts use.
using System;
using System.Globalization;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;
        public static readonly Vector3 up = new Vector3(0, 1, 0);
        public static readonly Vector3 right = new Vector3(1, 0, 0);
        public static readonly Vector3 left = new Vector3(-1, 0, 0);

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Color {
        public float r, g, b, a;
        public static readonly Color green = new Color(0, 1, 0);
        public static readonly Color yellow = new Color(1, 1, 0);
        public static readonly Color magenta = new Color(1, 0, 1);
        public static readonly Color cyan = new Color(0, 1, 1);

        public Color(float r, float g, float b) {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }
        /// <summary>
        /// Unlike Unity, which formats a colour as RGBA with four values, this stub prints only
        /// RGB, so alpha never shows in the state line.
        /// </summary>
        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "RGB({0:F3}, {1:F3}, {2:F3})", r, g, b);
        }
    }

    /// <summary>
    /// The scripts only pass Quaternion.identity, no rotation.
    /// </summary>
    public struct Quaternion {
        /// <summary>
        /// This identity holds no components, unlike Unity's (0, 0, 0, 1); Engine.Instantiate
        /// ignores the rotation passed to it.
        /// </summary>
        public static readonly Quaternion identity = new Quaternion();
    }

    public static class Mathf {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }
}
