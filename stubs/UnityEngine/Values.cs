// Stand-in for Unity's value types (UnityEngine): vectors, rotations, colours and the enums the
// scripts name.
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

		public static Vector2 zero => new Vector2(0, 0);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

		/// <summary>
		/// Prints each component at full precision, unlike Unity, which rounds every component to a
		/// fixed number of decimals.
		/// </summary>
		public override string ToString() => FormattableString.Invariant($"({x}, {y})");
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

		public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity => new Quaternion { w = 1 };

		public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z}, {w})");
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);

		/// <summary>
		/// Drops trailing zeros, unlike Unity, which prints three decimals for each channel.
		/// </summary>
		public override string ToString() => FormattableString.Invariant($"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})");
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public enum LightShadows { None, Hard, Soft }

	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }
}
