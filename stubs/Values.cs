// Stand-in for the Unity engine: vectors, colours, maths and the enums that the scripts use. Not
// Unity's code; written from the callers.
namespace UnityEngine {

public enum RuntimePlatform { LinuxPlayer, OSXEditor, IPhonePlayer, Android }
public enum SystemLanguage { English, Russian, Czech, Polish, Spanish, German, Italian, French, Japanese }
public enum iPhoneGeneration { Unknown, iPad1Gen, iPad2Gen }
public enum TextAlignment { Left, Center, Right }
public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Vector2 {
	public float x;
	public float y;
	public static Vector2 zero = new Vector2(0f, 0f);

	public Vector2(float x, float y) { this.x = x; this.y = y; }

	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
}

public struct Vector3 {
	public float x;
	public float y;
	public float z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
	public static Vector3 operator /(Vector3 a, float k) { return new Vector3(a.x / k, a.y / k, a.z / k); }
	/// <summary>Equal when closer than 1e-5, as in Unity.</summary>
	public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
	public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
	/// <summary>
	/// Equals goes through the approximate == above, unlike Unity, where Equals compares the three
	/// components exactly.
	/// </summary>
	public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
	public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
}

public struct Quaternion {
	public float x;
	public float y;
	public float z;
	public float w;

	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
}

public struct Color {
	public float r;
	public float g;
	public float b;
	public float a;

	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf {
	public static float Abs(float f) { return System.Math.Abs(f); }
	public static float Lerp(float a, float b, float t) { t = t < 0f ? 0f : t > 1f ? 1f : t; return a + (b - a) * t; }
	public static int RoundToInt(float f) { return (int)System.Math.Round(f, System.MidpointRounding.ToEven); }
}

public static class Random {
	static System.Random random = new System.Random();

	/// <summary>
	/// NextDouble never returns 1, so value here stays below 1 and Range below max, unlike Unity,
	/// whose float value and Range can return both ends.
	/// </summary>
	public static float value { get { return (float)random.NextDouble(); } }
	public static float Range(float min, float max) { return min + (max - min) * value; }
}

}
