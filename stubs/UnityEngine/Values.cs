// Stand-in for the game engine, not the engine itself: vectors, colours and numbers, only as far as
// the scripts in src/ and the example host call them.
using System;

namespace UnityEngine {

	/// <summary>
	/// Value types with only the members that the scripts and the example host call.
	/// </summary>
	public struct Vector2 {

		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 right {
			get { return new Vector2 (1, 0); }
		}

		public static Vector2 operator - (Vector2 v) {
			return new Vector2 (-v.x, -v.y);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left {
			get { return new Vector3 (-1, 0, 0); }
		}

		public static Vector3 operator * (Vector3 v, float d) {
			return new Vector3 (v.x * d, v.y * d, v.z * d);
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity {
			get { return new Quaternion { w = 1f }; }
		}
	}

	public struct Color {

		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct LayerMask {

		public int value;

		public static implicit operator int (LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask (int value) {
			return new LayerMask { value = value };
		}
	}

	public static class Mathf {

		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Lerp (float a, float b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return a + (b - a) * t;
		}

		public static int FloorToInt (float f) {
			return (int)Math.Floor (f);
		}
	}

	public static class Random {

		static System.Random generator = new System.Random ();

		public static int seed {
			set { generator = new System.Random (value); }
		}

		public static float Range (float min, float max) {
			// Unity's float Range can return max itself, but NextDouble stays below 1, so this
			// stub never returns max.
			return min + (float)generator.NextDouble () * (max - min);
		}

		// max is excluded
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}
}
