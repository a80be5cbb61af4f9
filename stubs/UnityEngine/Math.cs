// A plain stand-in for the Unity engine: vectors, rotations, colours and Mathf.
using System;

namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 up => new Vector3(0, 1, 0);
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

	public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

	// A critically damped spring toward target that settles in about smoothTime, over this frame.
	public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
	{
		// Unity approximates this exponential with a polynomial, also clamps to a maximum speed
		// and prevents overshoot; this stub uses the exact exponential and does neither.
		float omega = 2 / smoothTime, decay = MathF.Exp(-omega * Time.deltaTime);
		Vector3 offset = current - target;
		Vector3 drift = (currentVelocity + offset * omega) * Time.deltaTime;
		currentVelocity = (currentVelocity - drift * omega) * decay;
		return target + (offset + drift) * decay;
	}

	/// <summary>
	/// Unity prints a fixed number of decimals; this stub prints at most two and drops trailing
	/// zeros.
	/// </summary>
	public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Quaternion
{
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	// Degrees about z, then about x, then about y.
	public static Quaternion Euler(Vector3 euler) =>
		AngleAxis(euler.y, Vector3.up) * AngleAxis(euler.x, new Vector3(1, 0, 0)) * AngleAxis(euler.z, new Vector3(0, 0, 1));

	internal static Quaternion AngleAxis(float angle, Vector3 axis)
	{
		float half = angle * Mathf.Deg2Rad / 2;
		Vector3 v = axis * (MathF.Sin(half) / axis.magnitude);
		return new Quaternion(v.x, v.y, v.z, MathF.Cos(half));
	}

	internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Vector3 axis = new Vector3(q.x, q.y, q.z), twice = Vector3.Cross(axis, v) * 2;
		return v + twice * q.w + Vector3.Cross(axis, twice);
	}
}

public struct Color
{
	public float r, g, b, a;

	public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

	public static Color Lerp(Color a, Color b, float t)
	{
		t = Mathf.Clamp01(t);
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}
}

public static class Mathf
{
	public const float PI = MathF.PI, Deg2Rad = PI / 180, Rad2Deg = 180 / PI;
	public static float Sin(float f) => MathF.Sin(f);
	public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
	public static float InverseLerp(float a, float b, float value) => a == b ? 0 : Clamp01((value - a) / (b - a));
}
