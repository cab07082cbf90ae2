// Stand-in for Unity: vectors, quaternions, matrices, Mathf, Random and Color, on System.Numerics. Not Unity.
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public override string ToString () => $"({x:F2}, {y:F2})";
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => N.Vector3.Distance (this, N.Vector3.Zero);
		public void Normalize () => this = magnitude > 1e-5f ? this / magnitude : zero;
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		public static implicit operator N.Vector3 (Vector3 v) => new N.Vector3 (v.x, v.y, v.z);
		public static implicit operator Vector3 (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);
		public static implicit operator Vector4 (Vector3 v) => new Vector4 (v.x, v.y, v.z, 0);
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector4 {
		public float x, y, z, w;
		public Vector4 (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static float Dot (Vector4 a, Vector4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		public static Vector4 operator * (Vector4 a, float d) => new Vector4 (a.x * d, a.y * d, a.z * d, a.w * d);
		public static implicit operator N.Vector4 (Vector4 v) => new N.Vector4 (v.x, v.y, v.z, v.w);
		public static implicit operator Vector4 (N.Vector4 v) => new Vector4 (v.X, v.Y, v.Z, v.W);
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
		// Turns about z, then x, then y, in degrees.
		public static Quaternion Euler (float x, float y, float z) =>
			N.Quaternion.CreateFromYawPitchRoll (y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad);
		public static Quaternion Euler (Vector3 e) => Euler (e.x, e.y, e.z);
		public static Quaternion Inverse (Quaternion q) => N.Quaternion.Inverse (q);
		// The rotation whose z axis points along forward, with its y axis as near to up as it can be.
		public static Quaternion LookRotation (Vector3 forward, Vector3 up) {
			N.Vector3 f = N.Vector3.Normalize (forward), r = N.Vector3.Cross (up, f);
			r = r.LengthSquared () < 1e-10f ? N.Vector3.UnitX : N.Vector3.Normalize (r);
			N.Vector3 u = N.Vector3.Cross (f, r);
			return N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1));
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) => N.Quaternion.Multiply (a, b);
		public static Vector3 operator * (Quaternion q, Vector3 v) => N.Vector3.Transform (v, q);
		public static implicit operator N.Quaternion (Quaternion q) => new N.Quaternion (q.x, q.y, q.z, q.w);
		public static implicit operator Quaternion (N.Quaternion q) => new Quaternion (q.X, q.Y, q.Z, q.W);
		public override string ToString () => $"({x:F3}, {y:F3}, {z:F3}, {w:F3})";
	}

	// Column vectors: m[row + 4 * column] is the element at row, column.
	public struct Matrix4x4 {
		internal N.Matrix4x4 m;
		internal Matrix4x4 (N.Matrix4x4 m) { this.m = m; }
		public float this [int i] { get => m [i % 4, i / 4]; set => m [i % 4, i / 4] = value; }
		public Matrix4x4 inverse { get { N.Matrix4x4.Invert (m, out var r); return new Matrix4x4 (r); } }
		public static Vector4 operator * (Matrix4x4 a, Vector4 v) => N.Vector4.Transform (v, N.Matrix4x4.Transpose (a.m));
		public Vector3 MultiplyPoint (Vector3 p) { Vector4 r = this * new Vector4 (p.x, p.y, p.z, 1); return new Vector3 (r.x, r.y, r.z) / r.w; }
		public Vector3 MultiplyVector (Vector3 v) { Vector4 r = this * (Vector4)v; return new Vector3 (r.x, r.y, r.z); }
		/// <summary>
		/// The four rows go on one line, split by |, while Unity puts each row on its own line.
		/// </summary>
		public override string ToString () {
			N.Matrix4x4 m = this.m;
			return string.Join (" | ", Enumerable.Range (0, 4).Select (r => $"{m [r, 0]:F3} {m [r, 1]:F3} {m [r, 2]:F3} {m [r, 3]:F3}"));
		}
	}

	public static class Mathf {
		public const float PI = (float)System.Math.PI;
		public const float Deg2Rad = PI / 180;
		public static float Sign (float f) => f >= 0 ? 1 : -1;
		// A critically damped spring that reaches target in about smoothTime seconds.
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime) {
			float omega = 2 / System.Math.Max (0.0001f, smoothTime), dt = Time.deltaTime, x = omega * dt;
			float exp = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x), change = current - target;
			float temp = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * temp) * exp;
			float output = target + (change + temp) * exp;
			if (target - current > 0 == output > target) {
				output = target;
				currentVelocity = 0;
			}
			return output;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) => max > min ? random.Next (min, max) : min;
		public static float Range (float min, float max) => min + (max - min) * random.Next (0x1000001) / 0x1000000;
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}
}
