// Stand-in for Unity's runtime services (UnityEngine): time, PlayerPrefs, the console, the wait
// that coroutines yield and the inspector attribute.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// The frame's seconds times timeScale, set by the engine each frame.
		/// </summary>
		public static float deltaTime;
	}

	/// <summary>
	/// One value per key, kept in memory for the run; a getter gives the default for a missing key
	/// or one of another type.
	/// </summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key) => Engine.prefs.TryGetValue(key, out object v) && v is int i ? i : 0;

		public static float GetFloat(string key) => Engine.prefs.TryGetValue(key, out object v) && v is float f ? f : 0;

		public static string GetString(string key) => Engine.prefs.TryGetValue(key, out object v) && v is string s ? s : "";

		public static void SetInt(string key, int value) => Engine.prefs[key] = value;

		public static void SetFloat(string key, float value) => Engine.prefs[key] = value;

		public static void SetString(string key, string value) => Engine.prefs[key] = value;

		public static void Save()
		{
		}

		public static void DeleteAll() => Engine.prefs.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>
	/// Waits the given seconds of scaled time.
	/// </summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
