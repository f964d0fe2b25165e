// A stand-in for the Unity engine (Unity 4 API): the value types the game's scripts use.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		/// <summary>
		/// Any index other than 0 or 1 gives z here, whereas Unity throws IndexOutOfRangeException
		/// outside 0 to 2.
		/// </summary>
		public float this [int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + -b; }
		public static Vector3 operator - (Vector3 a) { return a * -1; }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public override string ToString () { return FormattableString.Invariant ($"({x:0.###}, {y:0.###}, {z:0.###})"); }
	}

	/// <summary>A rotation kept as its Euler angles, applied z, then x, then y, as Unity applies them.</summary>
	public struct Quaternion {
		/// <summary>
		/// Angles are kept exactly as set, so negative or over-360 values read back unchanged,
		/// unlike Unity, which returns them between 0 and 360.
		/// </summary>
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion (); } }
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3 (x, y, z) }; }
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			float[] p = { v.x, v.y, v.z };
			Turn (p, 0, 1, q.eulerAngles.z);
			Turn (p, 1, 2, q.eulerAngles.x);
			Turn (p, 2, 0, q.eulerAngles.y);
			return new Vector3 (p [0], p [1], p [2]);
		}
		static void Turn (float[] p, int a, int b, float degrees) {
			double r = degrees * Math.PI / 180, c = Math.Cos (r), s = Math.Sin (r);
			float pa = p [a];
			p [a] = (float)(pa * c - p [b] * s);
			p [b] = (float)(pa * s + p [b] * c);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color magenta { get { return new Color (1, 0, 1, 1); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString () { return FormattableString.Invariant ($"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})"); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public override string ToString () { return collider == null ? "nothing" : collider.name + " at " + point; }
	}

	public struct WheelHit {
		public float sidewaysSlip, forwardSlip;
	}

	public struct Touch {
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }
	public enum RuntimePlatform { LinuxPlayer, Android }
	public enum ScreenOrientation { Portrait, Landscape }
	public enum AudioRolloffMode { Logarithmic, Linear }

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs (f); }
	}

	public class HideInInspector : Attribute { }
}
