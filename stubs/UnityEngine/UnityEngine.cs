// A stand-in for the Unity engine, which is not rebuilt here: only what Encryption.cs calls,
// with PlayerPrefs kept in memory for the life of the process.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		// True, as in the editor.
		public static bool isDebugBuild
		{
			get { return true; }
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

		public static bool HasKey(string key)
		{
			return m_values.ContainsKey(key);
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return m_values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			m_values[key] = value;
		}
	}
}
