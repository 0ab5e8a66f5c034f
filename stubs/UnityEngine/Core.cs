// Stand-in for the Unity engine: time, maths, settings, the application and the plain components
// (camera, light, textures) that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
	}

	public static class Random
	{
		private static readonly System.Random generator = new System.Random();

		// 0 to 1, both ends included.
		public static float value
		{
			get { return generator.Next(int.MaxValue) / (float)(int.MaxValue - 1); }
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// The top is excluded.
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		// A smooth noise of two floats in 0..1: random values on a grid, blended between the corners.
		public static float PerlinNoise(float x, float y)
		{
			// Unlike Unity's gradient noise, this blends hashed corner values, so the same x and y
			// give other numbers than in Unity.
			int ix = (int)Math.Floor(x);
			int iy = (int)Math.Floor(y);
			float fx = Smooth(x - ix);
			float fy = Smooth(y - iy);
			return Lerp(Lerp(Corner(ix, iy), Corner(ix + 1, iy), fx),
				Lerp(Corner(ix, iy + 1), Corner(ix + 1, iy + 1), fx), fy);
		}

		private static float Smooth(float t)
		{
			return t * t * (3f - 2f * t);
		}

		private static float Corner(int x, int y)
		{
			uint hash = (uint)(x * 374761393 + y * 668265263);
			hash = (hash ^ (hash >> 13)) * 1274126177u;
			return (hash ^ (hash >> 16)) / (float)uint.MaxValue;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up
		{
			get { return new Vector3(0f, 1f, 0f); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.0#}, {1:0.0#}, {2:0.0#})", x, y, z);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>
		/// Errors and warnings print to standard output just as Log does, with no level or stack
		/// trace, unlike Unity's console.
		/// </summary>
		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		// Set by the host to the scene it loads.
		public static string loadedLevelName;

		// Raised by Quit; the host's loop ends on it.
		public static event Action quitting;

		public static void Quit()
		{
			if (quitting != null)
			{
				quitting();
			}
		}

		public static void OpenURL(string url)
		{
			// Prints the address instead of opening it as Unity would.
			Console.WriteLine("open url: " + url);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}

	public sealed class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}
}
