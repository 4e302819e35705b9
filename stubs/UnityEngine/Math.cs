// Stand-in for Unity's math types (Vector3, Quaternion, Mathf, Random): the members that the game's
// scripts call, on System.Numerics, with Unity's axes and Euler order (z, then x, then y).
using N = System.Numerics;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public float magnitude { get { return ((N.Vector3)this).Length(); } }

	public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
	public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return N.Vector3.Add(a, b); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return N.Vector3.Subtract(a, b); }
	public static Vector3 operator *(Vector3 a, float d) { return N.Vector3.Multiply(a, d); }

	public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
}

public struct Quaternion {
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	public static implicit operator N.Quaternion(Quaternion q) { return new N.Quaternion(q.x, q.y, q.z, q.w); }
	public static implicit operator Quaternion(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

	public static Quaternion Euler(float x, float y, float z) {
		return Axis(N.Vector3.UnitY, y) * Axis(N.Vector3.UnitX, x) * Axis(N.Vector3.UnitZ, z);
	}

	public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

	static Quaternion Axis(N.Vector3 axis, float degrees) { return N.Quaternion.CreateFromAxisAngle(axis, degrees * Mathf.Deg2Rad); }

	public static Quaternion Inverse(Quaternion q) { return N.Quaternion.Inverse(q); }
	public static Quaternion operator *(Quaternion a, Quaternion b) { return N.Quaternion.Multiply(a, b); }
	public static Vector3 operator *(Quaternion q, Vector3 v) { return N.Vector3.Transform(v, q); }

	// Degrees in 0..360, read back from where the rotation takes the three axes.
	public Vector3 eulerAngles {
		get {
			Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
			return new Vector3(Angle(System.Math.Asin(System.Math.Clamp(-f.y, -1, 1))), Angle(System.Math.Atan2(f.x, f.z)), Angle(System.Math.Atan2(r.y, u.y)));
		}
	}

	static float Angle(double radians) { return Mathf.Repeat((float)radians * Mathf.Rad2Deg, 360); }
}

public static class Mathf {
	public const float Deg2Rad = (float)System.Math.PI / 180, Rad2Deg = 180 / (float)System.Math.PI;

	public static float Abs(float f) { return System.Math.Abs(f); }
	public static float Floor(float f) { return (float)System.Math.Floor(f); }
	public static int Min(int a, int b) { return System.Math.Min(a, b); }
	/// <summary>
	/// Unity also clamps this result into 0..length; this stub returns it unclamped.
	/// </summary>
	public static float Repeat(float t, float length) { return t - Floor(t / length) * length; }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * System.Math.Clamp(t, 0, 1); }

	public static float LerpAngle(float a, float b, float t) {
		float delta = Repeat(b - a, 360);
		return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
	}
}

public static class Random {
	internal static System.Random source;

	// The upper bound is excluded.
	public static int Range(int min, int max) { return source.Next(min, max); }
}

}
