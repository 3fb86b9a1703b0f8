// A stand-in for the Unity engine: its value types and small static services.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;

	public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

	// Moves at most maxDistanceDelta toward target, without overshooting it.
	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
	{
		Vector3 d = target - current;
		float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		if (distance <= maxDistanceDelta) return target;
		float f = maxDistanceDelta / distance;
		return new Vector3(current.x + d.x * f, current.y + d.y * f, current.z + d.z * f);
	}
}

public struct Vector4
{
	public float x, y, z, w;

	public Vector4(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
}

public struct Color
{
	public float r, g, b, a;

	public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
}

public static class ColorUtility
{
	// Parses "#RRGGBB" and "#RRGGBBAA".
	public static bool TryParseHtmlString(string htmlString, out Color color)
	{
		color = new Color();
		uint v;
		// Short forms such as "#RGB" and colour names like "red" give false here, while Unity
		// parses those too.
		if (htmlString == null || !htmlString.StartsWith("#") || (htmlString.Length != 7 && htmlString.Length != 9)
			|| !uint.TryParse(htmlString.Substring(1), NumberStyles.AllowHexSpecifier, null, out v)) return false;
		if (htmlString.Length == 7) v = (v << 8) | 0xFF;
		color = new Color((v >> 24) / 255f, (v >> 16 & 0xFF) / 255f, (v >> 8 & 0xFF) / 255f, (v & 0xFF) / 255f);
		return true;
	}
}

public static class Mathf
{
	public static float Sin(float f) => (float)Math.Sin(f);

	public static int Abs(int value) => Math.Abs(value);

	public static int Min(int a, int b) => Math.Min(a, b);

	public static int FloorToInt(float f) => (int)Math.Floor(f);
}

public static class Random
{
	static readonly System.Random random = new System.Random();

	public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

// Game time, advanced by a fixed step each frame.
public static class Time
{
	public static float time;
	/// <summary>
	/// This step is fixed here; in Unity, deltaTime is the measured length of the last frame.
	/// </summary>
	public static float deltaTime = 0.02f;
}

// The screen size in pixels, set by the host.
public static class Screen
{
	public static int width, height;
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
}

// Kept in memory for the life of the process.
public static class PlayerPrefs
{
	static readonly Dictionary<string, string> values = new Dictionary<string, string>();

	public static string GetString(string key, string defaultValue)
	{
		string value;
		return values.TryGetValue(key, out value) ? value : defaultValue;
	}

	public static void SetString(string key, string value) => values[key] = value;

	public static void DeleteAll() => values.Clear();
}
