// Stands in for the Unity engine: vectors, rotations and random numbers, written from what the scripts call.
// Quaternion hands its math on to System.Numerics.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		/// <summary>
		/// A zero vector gives NaN components here, since 1 / 0 is infinity and 0 times infinity is
		/// NaN; Unity returns the zero vector for one too small to normalize.
		/// </summary>
		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public override string ToString() { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	/// <summary>
	/// Has no fields here; Unity's Vector2 holds x and y.
	/// </summary>
	public struct Vector2
	{
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	// Euler angles in degrees, turned about Z, then X, then Y, as in the engine.
	public struct Quaternion
	{
		System.Numerics.Quaternion q;

		public static Quaternion identity { get { return new Quaternion { q = System.Numerics.Quaternion.Identity }; } }

		public static Quaternion Euler(float x, float y, float z)
		{
			const float rad = (float)(Math.PI / 180);
			return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad) };
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			const float deg = (float)(180 / Math.PI);
			return Euler((float)Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * deg, (float)Math.Atan2(forward.x, forward.z) * deg, 0);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion { q = System.Numerics.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) }; }

		public static Vector3 operator *(Quaternion rotation, Vector3 v)
		{
			System.Numerics.Vector3 r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), rotation.q);
			return new Vector3(r.X, r.Y, r.Z);
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * new Vector3(0, 0, 1), r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
				return new Vector3(Degrees(Math.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(r.y, u.y)));
			}
		}

		static float Degrees(double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }
	}

	public static class Mathf
	{
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		// The upper bound is excluded.
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}
}
