// Stand-in for the Unity engine's maths (y up, z forward), time and random numbers, not Unity's code.
using System;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3 {
	public float x, y, z;

	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 zero => new (0, 0, 0);
	public static Vector3 one => new (1, 1, 1);
	public static Vector3 up => new (0, 1, 0);
	public static Vector3 right => new (1, 0, 0);
	public static Vector3 forward => new (0, 0, 1);

	public float magnitude => MathF.Sqrt (Dot (this, this));
	public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;

	public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
	public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
}

public struct Quaternion {
	N.Quaternion q;

	Quaternion (N.Quaternion q) { this.q = q; }

	public static Quaternion identity => new (N.Quaternion.Identity);

	// Unity's order: z, then x, then y
	public static Quaternion Euler (Vector3 euler) {
		Vector3 r = euler * Mathf.Deg2Rad;
		return new (N.Quaternion.CreateFromYawPitchRoll (r.y, r.x, r.z));
	}

	// each in [0, 360)
	public Vector3 eulerAngles {
		get {
			Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
			return new Vector3 (Degrees (MathF.Asin (Math.Clamp (-f.y, -1, 1))), Degrees (MathF.Atan2 (f.x, f.z)), Degrees (MathF.Atan2 (r.y, u.y)));
		}
	}

	static float Degrees (float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;

	// no roll: up is the world's
	public static Quaternion LookRotation (Vector3 forward, Vector3 up = default) {
		Vector3 f = forward.normalized;
		return Euler (new Vector3 (-MathF.Asin (f.y), MathF.Atan2 (f.x, f.z), 0) * Mathf.Rad2Deg);
	}

	public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new (N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)));
	public static Quaternion Lerp (Quaternion a, Quaternion b, float t) => new (N.Quaternion.Lerp (a.q, b.q, Math.Clamp (t, 0, 1)));
	public static Quaternion Inverse (Quaternion a) => new (N.Quaternion.Inverse (a.q));
	public static Quaternion operator * (Quaternion a, Quaternion b) => new (a.q * b.q);

	public static Vector3 operator * (Quaternion a, Vector3 v) {
		N.Vector3 turned = N.Vector3.Transform (new N.Vector3 (v.x, v.y, v.z), a.q);
		return new Vector3 (turned.X, turned.Y, turned.Z);
	}
}

public static class Mathf {
	public const float Rad2Deg = 180 / MathF.PI, Deg2Rad = MathF.PI / 180;
	public static float Asin (float f) => MathF.Asin (f);
	public static float Sin (float f) => MathF.Sin (f);
}

public static class Time {
	public static float deltaTime, time;
}

public static class Random {
	static readonly System.Random numbers = new ();

	public static int Range (int min, int max) => numbers.Next (min, max);
	/// <summary>
	/// max is never returned here, while Unity's float Range can return it.
	/// </summary>
	public static float Range (float min, float max) => min + (float)numbers.NextDouble () * (max - min);

	public static Vector3 insideUnitSphere {
		get {
			Vector3 v;
			do { v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f)); } while (v.magnitude > 1);
			return v;
		}
	}
}
