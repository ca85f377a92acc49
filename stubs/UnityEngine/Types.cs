// Stand-in for the game engine's value types and static services (UnityEngine): maths, time,
// input, application, screen, audio volume, quality, preferences and the log. Only what the
// scripts call; the host (example/) sets the input and reads the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		/// <summary>Angle in degrees between two directions.</summary>
		public static float Angle(Vector3 a, Vector3 b)
		{
			float d = (a.x * b.x + a.y * b.y + a.z * b.z) / (a.magnitude * b.magnitude);
			return (float)(Math.Acos(Math.Max(-1, Math.Min(1, d))) * 180 / Math.PI);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Rotation about the vertical axis by the given degrees (the only turn a parked vehicle makes).</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			// x and z are ignored in this stub; Unity's Euler turns about all three axes.
			double half = y * Math.PI / 360;
			return new Quaternion(0, (float)Math.Sin(half), 0, (float)Math.Cos(half));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v + 2w(u x v) + 2u x (u x v), u the vector part of q
			var u = new Vector3(q.x, q.y, q.z);
			var t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>An integer from min up to, not including, max.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Debug
	{
		/// <summary>
		/// A null message throws here on ToString, whereas Unity logs it as "Null".
		/// </summary>
		public static void Log(object message) { Engine.Log.Add(message.ToString()); }
		public static void LogError(object message) { Engine.Log.Add("Error: " + message); }
	}

	public enum KeyCode { C, Escape }

	public static class Input
	{
		/// <summary>The device's tilt; the host sets it.</summary>
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode key) { return Engine.KeysDown.Contains(key); }
	}

	public static class Application
	{
		/// <summary>The page address a web build runs at; the host sets it.</summary>
		public static string absoluteURL = "";
		public static int targetFrameRate;

		public static void LoadLevel(int index) { Engine.Request(index); }
		public static void LoadLevel(string name) { Engine.Request(name); }
		public static void OpenURL(string url) { Engine.Log.Add("Opened URL " + url); }
		public static float GetStreamProgressForLevel(string levelName) { return Engine.StreamProgress(levelName); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values in this stub; Unity reports the display's real resolution.
		/// </summary>
		static readonly Resolution desktop = new Resolution { width = 1920, height = 1080, refreshRate = 60 };

		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; private set; }
		public static Resolution currentResolution { get { return desktop; } }

		internal static void SetWindow() { width = 800; height = 600; fullScreen = false; }

		public static void SetResolution(int width, int height, bool fullscreen) { SetResolution(width, height, fullscreen, 0); }

		/// <summary>
		/// preferredRefreshRate is ignored in this stub.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width; Screen.height = height; fullScreen = fullscreen;
			Engine.Log.Add("Screen " + width + "x" + height + (fullscreen ? " full screen" : " window"));
		}

		static Screen() { SetWindow(); }
	}

	public static class QualitySettings
	{
		/// <summary>
		/// Only logs the index in this stub; Unity also applies that level's settings.
		/// </summary>
		public static void SetQualityLevel(int index) { Engine.Log.Add("Quality level " + index); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>Preferences kept in the file PlayerPrefs.txt in the working folder, one "key\tvalue" a line.</summary>
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = System.IO.File.Exists(File)
						? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
						: new Dictionary<string, string>();
				return prefs;
			}
		}

		static void Set(string key, string value)
		{
			Prefs[key] = value;
			// Every set rewrites the file at once in this stub, whereas Unity keeps changes in
			// memory until Save is called or the application quits.
			System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v; return Prefs.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key, float defaultValue) { string v; return Prefs.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static void DeleteAll()
		{
			prefs = new Dictionary<string, string>();
			System.IO.File.Delete(File);
		}
	}
}
