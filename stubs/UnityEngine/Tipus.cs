// Stand-in for the Unity engine's value types and small static classes: Vector3, Quaternion,
// Color, Random, Debug.
using System;

namespace UnityEngine
{
	public struct Vector3 : IEquatable<Vector3>
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Compares each component exactly, whereas Unity's == also counts vectors a tiny distance
		/// apart as equal, so nearly equal positions can compare differently here.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.Equals(b); }
		public static bool operator !=(Vector3 a, Vector3 b) { return !a.Equals(b); }

		public bool Equals(Vector3 o)
		{
			return x == o.x && y == o.y && z == o.z;
		}

		public override bool Equals(object o)
		{
			return o is Vector3 v && Equals(v);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, z);
		}

		public override string ToString()
		{
			return FormattableString.Invariant($"({x:0.0}, {y:0.0}, {z:0.0})");
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0, 0, 0, 1); }
		}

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

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		static Quaternion Eix(Vector3 eix, float graus)
		{
			double mig = graus * Math.PI / 360;
			float s = (float)Math.Sin(mig);
			return new Quaternion(eix.x * s, eix.y * s, eix.z * s, (float)Math.Cos(mig));
		}

		/// <summary>
		/// As Unity: about z, then x, then y, in degrees.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return Eix(new Vector3(0, 1, 0), y) * Eix(new Vector3(1, 0, 0), x) * Eix(new Vector3(0, 0, 1), z);
		}

		/// <summary>
		/// The rotation whose forward is the given direction and whose up is as near world up as it
		/// can be; a zero direction gives the identity.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.magnitude < 1e-6f)
			{
				return identity;
			}
			Vector3 f = forward * (1 / forward.magnitude);
			Vector3 dreta = Creu(new Vector3(0, 1, 0), f);
			if (dreta.magnitude < 1e-6f)
			{
				dreta = new Vector3(1, 0, 0);
			}
			dreta = dreta * (1 / dreta.magnitude);
			Vector3 amunt = Creu(f, dreta);
			float m00 = dreta.x, m11 = amunt.y, m22 = f.z, traca = m00 + m11 + m22;
			if (traca > 0)
			{
				float s = (float)Math.Sqrt(traca + 1) * 2;
				return new Quaternion((amunt.z - f.y) / s, (f.x - dreta.z) / s, (dreta.y - amunt.x) / s, s / 4);
			}
			if (m00 > m11 && m00 > m22)
			{
				float s = (float)Math.Sqrt(1 + m00 - m11 - m22) * 2;
				return new Quaternion(s / 4, (amunt.x + dreta.y) / s, (f.x + dreta.z) / s, (amunt.z - f.y) / s);
			}
			if (m11 > m22)
			{
				float s = (float)Math.Sqrt(1 + m11 - m00 - m22) * 2;
				return new Quaternion((amunt.x + dreta.y) / s, s / 4, (f.y + amunt.z) / s, (f.x - dreta.z) / s);
			}
			float s2 = (float)Math.Sqrt(1 + m22 - m00 - m11) * 2;
			return new Quaternion((f.x + dreta.z) / s2, (f.y + amunt.z) / s2, s2 / 4, (dreta.y - amunt.x) / s2);
		}

		static Vector3 Creu(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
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

		public static Color red
		{
			get { return new Color(1, 0, 0, 1); }
		}

		public static Color white
		{
			get { return new Color(1, 1, 1, 1); }
		}

		/// <summary>
		/// Unity's Color.ToString always gives the RGBA form; this stub instead gives the names
		/// white and red for those two exact colours.
		/// </summary>
		public override string ToString()
		{
			if (r == 1 && g == 1 && b == 1 && a == 1)
			{
				return "white";
			}
			if (r == 1 && g == 0 && b == 0 && a == 1)
			{
				return "red";
			}
			return FormattableString.Invariant($"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})");
		}
	}

	public static class Random
	{
		static readonly System.Random generador = new System.Random();

		/// <summary>
		/// Whole numbers: max excluded; with max under min, from max excluded to min included.
		/// </summary>
		public static int Range(int min, int max)
		{
			if (min == max)
			{
				return min;
			}
			return min < max ? generador.Next(min, max) : generador.Next(max + 1, min + 1);
		}

		/// <summary>
		/// Decimals: both ends included.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)generador.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Writes the message to standard output with Console.WriteLine, where Unity writes it to
		/// its own console and log.
		/// </summary>
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
