// Stand-in for the Unity engine, not Unity's code: the vector and rotation math that the game's
// code uses.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        /// <summary>
        /// Moves current towards target by at most maxDistanceDelta, landing exactly on target.
        /// </summary>
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta || distance == 0)
            {
                return target;
            }
            float part = maxDistanceDelta / distance;
            return new Vector2(current.x + (target.x - current.x) * part, current.y + (target.y - current.y) * part);
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        /// <summary>
        /// The unsigned angle in degrees between two directions; 0 when either has no length.
        /// </summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            float lengths = MathF.Sqrt((from.x * from.x + from.y * from.y + from.z * from.z) * (to.x * to.x + to.y * to.y + to.z * to.z));
            if (lengths < 1e-15f)
            {
                return 0;
            }
            float cos = Math.Clamp((from.x * to.x + from.y * to.y + from.z * to.z) / lengths, -1f, 1f);
            return MathF.Acos(cos) * 180f / MathF.PI;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        /// <summary>
        /// A rotation of z degrees about the z axis, then x about the x axis, then y about the y axis.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            float toHalf = MathF.PI / 360f;
            float cx = MathF.Cos(x * toHalf), sx = MathF.Sin(x * toHalf);
            float cy = MathF.Cos(y * toHalf), sy = MathF.Sin(y * toHalf);
            float cz = MathF.Cos(z * toHalf), sz = MathF.Sin(z * toHalf);
            return new Quaternion
            {
                x = cy * sx * cz + sy * cx * sz,
                y = sy * cx * cz - cy * sx * sz,
                z = cy * cx * sz - sy * sx * cz,
                w = cy * cx * cz + sy * sx * sz,
            };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(q x v) + 2q x (q x v), with q the rotation's vector part.
            float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
            return new Vector3(
                v.x + q.w * tx + q.y * tz - q.z * ty,
                v.y + q.w * ty + q.z * tx - q.x * tz,
                v.z + q.w * tz + q.x * ty - q.y * tx);
        }
    }
}
