// Stand-in for the Unity engine: vectors, quaternions and the math helpers that the scripts call.
// System.Numerics does the vector and quaternion work.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1E-05f ? this * (1 / m) : new Vector3(); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
	}

	public struct Quaternion {
		const float Rad = (float)(Math.PI / 180);
		public float x, y, z, w;
		internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		N.Quaternion Num { get { return new N.Quaternion(x, y, z, w); } }
		static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

		internal static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		// Unity turns about z, then x, then y: the order of yaw, pitch and roll in System.Numerics.
		public static Quaternion Euler(float x, float y, float z) { return From(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad)); }
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return From(N.Quaternion.Slerp(a.Num, b.Num, Mathf.Clamp01(t))); }
		public static Quaternion LookRotation(Vector3 forward) {
			if (forward.magnitude < 1E-05f)
				return identity;
			double flat = Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler((float)Math.Atan2(-forward.y, flat) / Rad, (float)Math.Atan2(forward.x, forward.z) / Rad, 0);
		}
		internal static Quaternion Inverse(Quaternion q) { return From(N.Quaternion.Inverse(q.Num)); }

		public Vector3 eulerAngles {
			get {
				float ex = (float)Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				float ey = (float)Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				float ez = (float)Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Mathf.Repeat(ex / Rad, 360), Mathf.Repeat(ey / Rad, 360), Mathf.Repeat(ez / Rad, 360));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.Num * b.Num); }
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.Num);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float LerpAngle(float a, float b, float t) {
			float delta = Repeat(b - a, 360);
			if (delta > 180)
				delta -= 360;
			return a + delta * Clamp01(t);
		}
		public static float Round(float f) { return (float)Math.Round(f); }
		internal static float Clamp01(float t) { return Math.Clamp(t, 0, 1); }
		internal static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
	}

	public struct Rect {
		public float width, height;
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public static class Random {
		/// <summary>
		/// Seeded with zero, so every run draws the same numbers, unlike Unity, which seeds its
		/// generator differently at each launch.
		/// </summary>
		internal static System.Random numbers = new System.Random(0);
		// With ints the maximum is left out; with floats it can be drawn.
		public static int Range(int min, int max) { return numbers.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)numbers.NextDouble() * (max - min); }
	}
}
