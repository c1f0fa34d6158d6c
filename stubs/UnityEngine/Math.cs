// Stands in for Unity: the vectors, rotations, rectangles, colours and random numbers that the scripts compute with.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		/// <summary>
		/// Every vector hashes to 0 in this stub, unlike Unity, which hashes the components; a
		/// fixed hash keeps the tolerant == consistent with Equals.
		/// </summary>
		public override int GetHashCode() => 0;
		internal static Vector3 fMul(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		internal float fLen => (float)Math.Sqrt(x * x + y * y + z * z);
		internal float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).fLen;

		public static Vector3 MoveTowards(Vector3 a, Vector3 b, float d)
		{
			float l = Distance(a, b);
			return l <= d ? b : a + fMul(b - a, d / l);
		}
	}

	public record struct Vector2(float x, float y)
	{
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal static Quaternion identity => new Quaternion(0, 0, 0, 1);
		internal Quaternion fInv() => new Quaternion(-x, -y, -z, w);

		// Unity's order: z, then x, then y
		public static Quaternion Euler(Vector3 v) => Euler(v.x, v.y, v.z);
		public static Quaternion Euler(float x, float y, float z) => fAxis(y, 1) * fAxis(x, 0) * fAxis(z, 2);

		static Quaternion fAxis(float a, int k)
		{
			float s = (float)Math.Sin(a * Math.PI / 360), c = (float)Math.Cos(a * Math.PI / 360);
			return new Quaternion(k == 0 ? s : 0, k == 1 ? s : 0, k == 2 ? s : 0, c);
		}

		public static Quaternion LookRotation(Vector3 f) =>
			Euler((float)(Math.Atan2(-f.y, Math.Sqrt(f.x * f.x + f.z * f.z)) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0);

		public static Quaternion RotateTowards(Quaternion a, Quaternion b, float d)
		{
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
			double th = Math.Acos(Math.Min(dot, 1));
			if (th * 360 / Math.PI <= d) return b;
			float u = (float)(Math.Sin(th - d * Math.PI / 360) / Math.Sin(th)), v = (float)(Math.Sin(d * Math.PI / 360) / Math.Sin(th));
			return new Quaternion(a.x * u + b.x * v, a.y * u + b.y * v, a.z * u + b.z * v, a.w * u + b.w * v);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * q.fInv();
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public record struct Rect(float x, float y, float width, float height)
	{
		internal bool fHas(float px, float py) => px >= x && px <= x + width && py >= y && py <= y + height;
		public override string ToString() => $"{x:0} {y:0} {width:0} {height:0}";
	}

	public record struct Color(float r, float g, float b, float a);

	public record struct Color32(byte r, byte g, byte b, byte a)
	{
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 o, Vector3 d) { origin = o; direction = Vector3.fMul(d, 1 / d.fLen); }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
		public Collider collider;
	}

	// a fixed seed, so that runs repeat; each play starts it again
	public static class Random
	{
		/// <summary>
		/// This is null until Engine.fPlay seeds it, so Range throws before any play, unlike Unity.
		/// </summary>
		internal static System.Random r;
		public static int Range(int a, int b) => r.Next(a, b);
		/// <summary>
		/// This never returns b, as NextDouble stays below 1, unlike Unity, whose float Range can
		/// return the maximum.
		/// </summary>
		public static float Range(float a, float b) => a + (float)r.NextDouble() * (b - a);
	}
}
