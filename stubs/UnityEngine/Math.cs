// Stand-in for the game engine (Unity 4 API): vectors, angles, colours and the engine's maths and
// random numbers, with the members that the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero => new Vector2(0, 0);

		public float magnitude => MathF.Sqrt(x * x + y * y);

		public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

		public static float Angle(Vector2 from, Vector2 to)
		{
			float lengths = from.magnitude * to.magnitude;
			if (lengths == 0) return 0;
			return MathF.Acos(Mathf.Clamp((from.x * to.x + from.y * to.y) / lengths, -1, 1)) * Mathf.Rad2Deg;
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}

	public struct Vector3 : IEquatable<Vector3>
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 one => new Vector3(1, 1, 1);

		public static Vector3 forward => new Vector3(0, 0, 1);

		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		internal static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		/// <summary>
		/// Compares exactly, unlike the engine, which treats vectors whose difference is shorter
		/// than about 0.00001 as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) => a.Equals(b);

		public static bool operator !=(Vector3 a, Vector3 b) => !a.Equals(b);

		public bool Equals(Vector3 other) => x == other.x && y == other.y && z == other.z;

		public override bool Equals(object other) => other is Vector3 v && Equals(v);

		public override int GetHashCode() => HashCode.Combine(x, y, z);
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity => new Quaternion();

		/// <summary>
		/// Keeps the angles as given, so Euler(0, 0, -90).eulerAngles stays -90 here, where the
		/// engine answers 270.
		/// </summary>
		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }

		public static Color red => new Color(1, 0, 0);

		public static Color green => new Color(0, 1, 0);

		public static Color cyan => new Color(0, 1, 1);
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180f / MathF.PI;

		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

		public static float Pow(float f, float p) => MathF.Pow(f, p);

		public static int FloorToInt(float f) => (int)MathF.Floor(f);

		public static float Round(float f) => MathF.Round(f);
	}

	public static class Random
	{
		static int currentSeed;

		static System.Random generator = new System.Random(0);

		public static int seed
		{
			get => currentSeed;
			set { currentSeed = value; generator = new System.Random(value); }
		}

		/// <summary>
		/// Never reaches 1, unlike the engine's value, which can be 1; a seed also gives a
		/// different sequence from the engine's.
		/// </summary>
		public static float value => (float)generator.NextDouble();

		public static float Range(float min, float max) => min + value * (max - min);
	}
}
