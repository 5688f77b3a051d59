// A stand-in for the Unity engine: the vectors, rotations and rays the scripts use.
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
		internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public void Normalize() {
			float m = magnitude;
			this = m > 1e-5f ? this * (1 / m) : new Vector3();
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + -b; }
		public static Vector3 operator -(Vector3 a) { return a * -1; }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * System.Math.Clamp(t, 0, 1); }
	}

	public struct Vector2 {
		public float x, y;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Quaternion {
		internal N.Quaternion q;
		internal static readonly Quaternion identity = new Quaternion { q = N.Quaternion.Identity };
		// Degrees, applied z first, then x, then y.
		internal static Quaternion Euler(Vector3 e) {
			const float rad = System.MathF.PI / 180;
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(e.y * rad, e.x * rad, e.z * rad) };
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			return new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, System.Math.Clamp(t, 0, 1)) };
		}
		internal Quaternion inverse { get { return new Quaternion { q = N.Quaternion.Inverse(q) }; } }
		/// <summary>
		/// Combining two rotations and turning a vector are Times methods here, where Unity uses
		/// the * operator on Quaternion.
		/// </summary>
		internal Quaternion Times(Quaternion b) { return new Quaternion { q = q * b.q }; }
		internal Vector3 Times(Vector3 v) {
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q);
			return new Vector3(r.X, r.Y, r.Z);
		}
		// Each angle in [0,360).
		internal Vector3 eulerAngles {
			get {
				Vector3 f = Times(new Vector3(0, 0, 1)), r = Times(new Vector3(1, 0, 0)), u = Times(Vector3.up);
				return new Vector3(Degrees(System.Math.Asin(System.Math.Clamp(-f.y, -1, 1))), Degrees(System.Math.Atan2(f.x, f.z)), Degrees(System.Math.Atan2(r.y, u.y)));
			}
		}
		static float Degrees(double radians) { return (float)((radians * 180 / System.Math.PI % 360 + 360) % 360); }
	}

	public static class Mathf {
		public const float PI = System.MathF.PI;
		public static float Atan2(float y, float x) { return System.MathF.Atan2(y, x); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		/// <summary>
		/// Returns min up to but never max, since NextDouble stays below 1; Unity's float Range can
		/// return max itself.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			direction.Normalize();
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public Collider collider;
	}
}
