// Stand-in for the Unity engine, which is not rebuilt here: the value types that src/ calls.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    // Every sprite and collider here is a 1 by 1 square at its object's position.
    public struct Bounds
    {
        readonly Vector3 center;

        internal Bounds(Vector3 center)
        {
            this.center = center;
        }

        public bool Contains(Vector3 point)
        {
            return Math.Abs(point.x - center.x) <= 0.5f && Math.Abs(point.y - center.y) <= 0.5f;
        }
    }
}
