// Stand-in for the Unity engine's maths types (Vector2, Vector3, Quaternion, Mathf, Random, Color,
// LayerMask, AnimationCurve): the members the game's scripts call, in Unity's conventions
// (left-handed axes, degrees, Euler angles applied z, then x, then y).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public static Vector3 right => new Vector3(1f, 0f, 0f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 down => new Vector3(0f, -1f, 0f);

		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => MathF.Sqrt(sqrMagnitude);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		// As in Unity, vectors closer than 1e-5 compare equal.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		static Quaternion AngleAxis(float degrees, Vector3 axis)
		{
			float half = degrees * MathF.PI / 360f, sin = MathF.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
		}

		public static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 a = fromDirection.normalized, b = toDirection.normalized;
			Vector3 axis = Vector3.Cross(a, b);
			float w = 1f + Vector3.Dot(a, b);
			if (w < 1e-6f)
			{
				// Opposite directions: half a turn about any axis square to them.
				axis = MathF.Abs(a.x) > MathF.Abs(a.z) ? new Vector3(-a.y, a.x, 0f) : new Vector3(0f, -a.z, a.y);
				w = 0f;
			}
			float length = MathF.Sqrt(axis.sqrMagnitude + w * w);
			return new Quaternion(axis.x / length, axis.y / length, axis.z / length, w / length);
		}

		/// <summary>
		/// Turns forward to the given direction with no roll; a zero direction gives identity.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.sqrMagnitude < 1e-10f)
			{
				return identity;
			}
			Vector3 f = forward.normalized;
			return Euler(-MathF.Asin(f.y) * 180f / MathF.PI, MathF.Atan2(f.x, f.z) * 180f / MathF.PI, 0f);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) => MathF.Abs(f);

		// Halves round to the even integer, as in Unity.
		public static int RoundToInt(float f) => (int)MathF.Round(f);
	}

	public static class Random
	{
		static System.Random source = new System.Random();

		/// <summary>
		/// The same seed gives a different sequence than in Unity, which uses its own generator
		/// rather than System.Random.
		/// </summary>
		public static void InitState(int seed) => source = new System.Random(seed);
		public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
		/// <summary>
		/// Unity's float Range can return maxInclusive, but NextDouble stays below 1, so here the
		/// maximum is reached only through float rounding.
		/// </summary>
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1f, 0f, 0f, 1f);
	}

	public struct LayerMask
	{
		int mask;

		public static implicit operator int(LayerMask mask) => mask.mask;
		public static implicit operator LayerMask(int mask) => new LayerMask { mask = mask };
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	public enum WrapMode { PingPong = 4 }

	/// <summary>
	/// Interpolates linearly between keys; outside them it holds the end values, or swings back and
	/// forth over the keys on a side whose wrap mode is PingPong.
	/// </summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public WrapMode preWrapMode;
		public WrapMode postWrapMode;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate(float time)
		{
			if (keys.Length == 0)
			{
				return 0f;
			}
			float start = keys[0].time, length = keys[keys.Length - 1].time - start;
			if (length > 0f && (time < start ? preWrapMode : postWrapMode) == WrapMode.PingPong)
			{
				float t = MathF.Abs(time - start) % (2f * length);
				time = start + (t > length ? 2f * length - t : t);
			}
			if (time <= keys[0].time)
			{
				return keys[0].value;
			}
			for (int i = 1; i < keys.Length; i++)
			{
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1], b = keys[i];
					// This is always a straight line between neighbouring keys. Unity's curve
					// follows each key's tangents instead, so its values between keys can differ
					// from these.
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			}
			return keys[keys.Length - 1].value;
		}
	}
}
