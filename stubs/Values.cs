// Stand-in for Unity's value types, Random and Time: only what the scripts and example/ use.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public static readonly Vector3 up = new Vector3(0, 1, 0);
		public static readonly Vector3 down = new Vector3(0, -1, 0);
		public static readonly Vector3 left = new Vector3(-1, 0, 0);
		public static readonly Vector3 right = new Vector3(1, 0, 0);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator * (Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}
	}

	public struct Quaternion {}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static readonly Color red = new Color(1, 0, 0, 1);
		public static readonly Color green = new Color(0, 1, 0, 1);
		public static readonly Color yellow = new Color(1, 1, 0, 1);

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public enum KeyCode { LeftArrow, RightArrow, LeftShift, Space }

	public static class Random
	{
		static System.Random random = new System.Random();

		// The upper bound is left out
		public static int Range (int min, int max)
		{
			return random.Next(min, max);
		}
	}

	/// <summary>
	/// Unity's Time.deltaTime is a property that changes with each frame's real length; this
	/// constant makes every frame move objects the same amount.
	/// </summary>
	public static class Time
	{
		// A fixed frame of 0.02 s
		public const float deltaTime = 0.02f;
	}
}
