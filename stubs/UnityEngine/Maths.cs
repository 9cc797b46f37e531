// Stand-in for the Unity engine (not Unity's code): vectors, rotations, colours, rectangles and random numbers.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this (x, y, 0)
		{
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Rotation by z degrees about the z axis, then x about x, then y about y, as the engine applies Euler angles.
		public static Quaternion Euler (float x, float y, float z)
		{
			return axis (0, 1, 0, y) * axis (1, 0, 0, x) * axis (0, 0, 1, z);
		}

		static Quaternion axis (float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color (float r, float g, float b) : this (r, g, b, 1f)
		{
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }

		public static Color black { get { return new Color (0, 0, 0, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Sin (float f)
		{
			return (float)Math.Sin (f);
		}

		public static float Cos (float f)
		{
			return (float)Math.Cos (f);
		}

		public static float Sqrt (float f)
		{
			return (float)Math.Sqrt (f);
		}

		public static float Abs (float f)
		{
			return Math.Abs (f);
		}

		public static int Abs (int value)
		{
			return Math.Abs (value);
		}

		public static int CeilToInt (float f)
		{
			return (int)Math.Ceiling (f);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		// The largest value is left out.
		public static int Range (int min, int max)
		{
			return max <= min ? min : generator.Next (min, max);
		}

		// Both ends may come out.
		public static float Range (float min, float max)
		{
			// NextDouble stays below 1, so this stub never returns max itself, while Unity's float
			// Random.Range can return either end, max included.
			return min + (float)generator.NextDouble () * (max - min);
		}
	}
}
