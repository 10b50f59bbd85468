// Stand-in for the Unity engine (not Unity itself): vectors, rotations, colours, rectangles and the
// math helpers that the game's scripts call.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		/// <summary>
		/// Only an exact length of zero gives zero here. Unity's normalized also gives zero for any
		/// length at or below 1e-5.
		/// </summary>
		public Vector3 normalized { get { float m = magnitude; return m == 0 ? zero : this / m; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	/// <summary>A unit quaternion; Euler angles in degrees, applied z, then x, then y, as Unity does.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}

		/// <summary>Each angle in [0, 360).</summary>
		public Vector3 eulerAngles
		{
			get
			{
				float sx = Math.Clamp(2 * (w * x - y * z), -1, 1);
				return new Vector3(
					Angle(Math.Asin(sx)),
					Angle(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					Angle(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}

		static float Angle(double radians)
		{
			float a = (float)(radians * Mathf.Rad2Deg) % 360;
			return a < 0 ? a + 360 : a;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		public static float Clamp01(float value) { return Math.Clamp(value, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		/// <summary>Gradient noise on the integer lattice, smooth, in 0..1.</summary>
		public static float PerlinNoise(float x, float y)
		{
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
			float fx = x - x0, fy = y - y0, u = Fade(fx), v = Fade(fy);
			float bottom = Lerp(Gradient(x0, y0, fx, fy), Gradient(x0 + 1, y0, fx - 1, fy), u);
			float top = Lerp(Gradient(x0, y0 + 1, fx, fy - 1), Gradient(x0 + 1, y0 + 1, fx - 1, fy - 1), u);
			return Clamp01(0.5f + Lerp(bottom, top, v) * 0.7071f);
		}

		static float Fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }

		static float Gradient(int ix, int iy, float dx, float dy)
		{
			unchecked
			{
				int h = ix * 374761393 + iy * 668265263;
				h = (h ^ (h >> 13)) * 1274126177;
				double angle = ((h ^ (h >> 16)) & 7) * Math.PI / 4;
				return (float)(Math.Cos(angle) * dx + Math.Sin(angle) * dy);
			}
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// NextDouble never returns 1, so this value lies in [0, 1). Unity's Random.value can also
		/// be 1.
		/// </summary>
		public static float value { get { return (float)random.NextDouble(); } }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}
}
