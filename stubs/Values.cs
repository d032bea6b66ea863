// Stand-in for Unity's value types and Mathf (UnityEngine API), so the game's scripts can run
// without Unity. Only the members the game's scripts and the host's scenes call.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 up { get { return new Vector2(0f, 1f); } }

		public static Vector2 operator - (Vector2 v) {
			return new Vector2(-v.x, -v.y);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y, 0f);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	/// <summary>
	/// Kept as its Euler angles, each in 0..360.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
		}

		static float Wrap (float angle) {
			return (angle % 360f + 360f) % 360f;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c) {
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		public static float Sin (float f) {
			return (float)Math.Sin(f);
		}

		public static float Cos (float f) {
			return (float)Math.Cos(f);
		}

		public static float Clamp01 (float value) {
			return value < 0f ? 0f : value > 1f ? 1f : value;
		}

		/// <summary>
		/// Moves from a towards b by t of the shorter way round the circle.
		/// </summary>
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360f + 360f) % 360f;
			if (delta > 180f) delta -= 360f;
			return a + delta * Clamp01(t);
		}

		public static bool Approximately (float a, float b) {
			return Math.Abs(a - b) <= 1e-6f * Math.Max(1f, Math.Max(Math.Abs(a), Math.Abs(b)));
		}
	}
}
