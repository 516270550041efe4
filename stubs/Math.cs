// Stand-in for the Unity engine's (UnityEngine) maths and time: Vector3, Quaternion (Unity's Euler
// order: z, then x, then y), Mathf, Random, Rect and Time.
using System;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new(0, 0, 0);
	public static Vector3 one => new(1, 1, 1);
	public static Vector3 right => new(1, 0, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator *(float d, Vector3 a) => a * d;
	public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 Scale(Vector3 a, Vector3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
	internal static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new(0, 0, 0, 1);
	public static Quaternion operator *(Quaternion a, Quaternion b) => new(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		var u = new Vector3(q.x, q.y, q.z);
		var t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}
	public static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
	public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
	static Quaternion Axis(float ax, float ay, float az, float degrees) {
		float h = degrees * Mathf.Deg2Rad / 2, s = MathF.Sin(h);
		return new(ax * s, ay * s, az * s, MathF.Cos(h));
	}
	// Angles of 0 to 360, x between -90 and 90, read off the rotation matrix.
	public Vector3 eulerAngles => new(
		Degrees(MathF.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1))),
		Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
		Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
	static float Degrees(float radians) {
		float d = MathF.Round(radians * Mathf.Rad2Deg, 4) % 360 + 0f;	// + 0 turns -0 into 0
		return d < 0 ? d + 360 : d;
	}
}

public static class Mathf {
	public const float Rad2Deg = 180 / MathF.PI, Deg2Rad = MathF.PI / 180;
	public static float Abs(float f) => MathF.Abs(f);
	public static float Sin(float f) => MathF.Sin(f);
	public static float Floor(float f) => MathF.Floor(f);
	public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public static class Random {
	/// <summary>
	/// Seeded with 1, so each run draws the same numbers, unlike Unity, which seeds differently
	/// each run.
	/// </summary>
	static readonly System.Random random = new(1);
	/// <summary>
	/// max is never returned here; Unity's float Range includes it.
	/// </summary>
	public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	public static int Range(int min, int max) => random.Next(min, max);
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

// Frames of 1/60 s; timeScale 0 stops deltaTime and time (and so WaitForSeconds).
public static class Time {
	/// <summary>
	/// Set by the loop in fixed steps of 1/60 s times timeScale, not measured from real frames as
	/// in Unity.
	/// </summary>
	public static float timeScale = 1, deltaTime, time, realtimeSinceStartup;
}
}
