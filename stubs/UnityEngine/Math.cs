// Stand-in for the engine (Unity): its vector, rotation and number types, with only the members
// that the scripts, the example and the tests use. Left-handed, y up; Euler angles turn z first,
// then x, then y. System.Numerics carries the arithmetic.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float this[int index]
        {
            // Any index other than 0 or 1 reads or writes z in this stub, unlike Unity, which
            // throws IndexOutOfRangeException for indexes outside 0 to 2.
            get { return index == 0 ? x : index == 1 ? y : z; }
            set { if (index == 0) x = value; else if (index == 1) y = value; else z = value; }
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);

        public float magnitude => ToNumerics().Length();

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);

        internal N.Vector3 ToNumerics() => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        /// <summary>
        /// This stub normalizes every quaternion it makes, so products stay unit length; Unity's
        /// multiplication returns the plain product without normalizing it.
        /// </summary>
        Quaternion(N.Quaternion q) { this.q = N.Quaternion.Normalize(q); }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion r, Vector3 v) => Vector3.From(N.Vector3.Transform(v.ToNumerics(), r.q));

        public static Quaternion Inverse(Quaternion r) => new Quaternion(N.Quaternion.Inverse(r.q));

        /// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
        public static Quaternion Euler(Vector3 e) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad));

        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.ToNumerics()), angle * Mathf.Deg2Rad));

        /// <summary>z along forward, y as near to upwards as it can be.</summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            N.Vector3 z = N.Vector3.Normalize(forward.ToNumerics());
            N.Vector3 x = N.Vector3.Cross(upwards.ToNumerics(), z);
            if (x.LengthSquared() < 1e-12f)
            {
                return FromToRotation(Vector3.forward, forward);
            }
            x = N.Vector3.Normalize(x);
            N.Vector3 y = N.Vector3.Cross(z, x);
            var m = new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(m));
        }

        /// <summary>The shortest turn that takes the direction from onto the direction to.</summary>
        public static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            N.Vector3 a = N.Vector3.Normalize(from.ToNumerics()), b = N.Vector3.Normalize(to.ToNumerics());
            float d = N.Vector3.Dot(a, b);
            if (d < -0.999999f)
            {
                N.Vector3 axis = N.Vector3.Cross(N.Vector3.UnitX, a);
                if (axis.LengthSquared() < 1e-6f) axis = N.Vector3.Cross(N.Vector3.UnitY, a);
                return AngleAxis(180, Vector3.From(axis));
            }
            N.Vector3 c = N.Vector3.Cross(a, b);
            return new Quaternion(new N.Quaternion(c, 1 + d));
        }

        /// <summary>Each angle in [0, 360); x read back in [0, 90] or [270, 360).</summary>
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * Vector3.right;
                float x = MathF.Asin(Math.Clamp(-f.y, -1f, 1f)), y, z;
                if (MathF.Abs(f.y) < 0.99999f)
                {
                    y = MathF.Atan2(f.x, f.z);
                    z = MathF.Atan2(r.y, u.y);
                }
                else
                {
                    y = MathF.Atan2(-r.z, r.x);
                    z = 0;
                }
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(float radians)
        {
            float d = (radians * Mathf.Rad2Deg % 360 + 360) % 360;
            return d >= 360 ? 0 : d;
        }
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public const float Deg2Rad = PI / 180;
        public const float Rad2Deg = 180 / PI;

        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Abs(float f) => MathF.Abs(f);
        /// <summary>1 for zero and above, -1 below.</summary>
        public static float Sign(float f) => f >= 0 ? 1 : -1;
        /// <summary>Halves round to the even number.</summary>
        public static float Round(float f) => MathF.Round(f);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color green => new Color(0, 1, 0, 1);
    }
}
