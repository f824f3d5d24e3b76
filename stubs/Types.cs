// Stand-in for Unity's UnityEngine value types and services: Time, Random, Mathf, PlayerPrefs (kept in memory),
// Debug, Application, Input, audio, Animator and a device's vibration (counted). Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		static int seedValue = Environment.TickCount;
		static System.Random generator = new System.Random(seedValue);

		public static int seed
		{
			get { return seedValue; }
			set { seedValue = value; generator = new System.Random(value); }
		}

		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { return prefs.TryGetValue(key, out object value) && value is int i ? i : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug
	{
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool hasQuit;

		/// <summary>
		/// This stub builds the new scene inside the call, while Unity finishes a level load later,
		/// at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) { Engine.LoadScene(name); }
		/// <summary>
		/// This stub only sets a flag, while Unity closes the player.
		/// </summary>
		public static void Quit() { hasQuit = true; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return Engine.buttonsDown.Contains(button); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Handheld
	{
		public static int vibrations;

		public static void Vibrate() { vibrations++; }
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop in this stub, while Unity's turns false when the clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public struct Vector2
	{
		public static readonly Vector2 zero = new Vector2(0, 0);
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}
