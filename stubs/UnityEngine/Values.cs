// A plain stand-in for the Unity engine: vectors, rotations (System.Numerics does the maths),
// screen rectangles and random numbers.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);

		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion
	{
		System.Numerics.Quaternion value;

		public static Quaternion identity => new Quaternion { value = System.Numerics.Quaternion.Identity };

		/// <summary>Degrees, applied about z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z) => new Quaternion
		{
			value = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180)
		};

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { value = a.value * b.value };

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), q.value);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>
	/// Fixed at 800 by 600 in this stub, unlike Unity, where Screen.width and height report the
	/// current window size.
	/// </summary>
	public static class Screen
	{
		public const int width = 800;
		public const int height = 600;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set => generator = new System.Random(value); }

		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) => generator.Next(min, max);
		/// <summary>
		/// This float overload never returns max; Unity's float Random.Range can return either
		/// bound.
		/// </summary>
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}
}
