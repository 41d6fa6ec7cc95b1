// Stand-in for Unity's math types (Unity is not here): vectors with the implicit conversions both ways,
// quaternions, Mathf, Random, Color and Bounds, holding only what the game's scripts and example/ call.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 right => new Vector2(1, 0);
	public static Vector2 up => new Vector2(0, 1);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistance) => Vector3.MoveTowards(current, target, maxDistance);
	public static float Distance(Vector2 a, Vector2 b) => Vector3.Distance(a, b);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistance) {
		float d = Distance(current, target);
		return d <= maxDistance ? target : current + (target - current) * (maxDistance / d);
	}
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	static Quaternion Axis(float ax, float ay, float az, float degrees) {
		double h = degrees * Math.PI / 360;
		float s = (float)Math.Sin(h);
		return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
	}
	// as Unity: about z first, then x, then y
	public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
	internal Quaternion Conj() => new Quaternion(-x, -y, -z, w);
	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v) { var r = q * new Quaternion(v.x, v.y, v.z, 0) * q.Conj(); return new Vector3(r.x, r.y, r.z); }
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		t = Math.Clamp(t, 0, 1);
		float d = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (d < 0) { d = -d; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
		double th = Math.Acos(Math.Min(d, 1f)), s = Math.Sin(th);
		float ka = s < 1e-6 ? 1 - t : (float)(Math.Sin((1 - t) * th) / s), kb = s < 1e-6 ? t : (float)(Math.Sin(t * th) / s);
		return new Quaternion(ka * a.x + kb * b.x, ka * a.y + kb * b.y, ka * a.z + kb * b.z, ka * a.w + kb * b.w);
	}
}

public static class Mathf {
	public static float Abs(float f) => Math.Abs(f);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public static class Random {
	static System.Random r = new System.Random();
	public static int Range(int min, int max) => min < max ? r.Next(min, max) : min;
	/// <summary>
	/// The maximum is never returned here, since NextDouble is below 1, whereas Unity's float Range
	/// can return max.
	/// </summary>
	public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public struct Bounds {
	public Vector3 min, max;
	// boxes that only touch don't overlap
	internal bool Overlaps(Bounds o) => min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y;
}
}
