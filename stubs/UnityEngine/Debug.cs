// Stand-in for the Unity engine: Debug (prints to the console and keeps each line in Player.Log).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string kind, object message)
		{
			string line = kind + (message == null ? "Null" : message.ToString());
			Console.WriteLine(line);
			Player.Log.Add(line);
		}
		public static void Log(object message) => Write("", message);
		/// <summary>
		/// The context argument is ignored here; in Unity it only marks which object the Editor
		/// highlights.
		/// </summary>
		public static void Log(object message, Object context) => Write("", message);
		public static void LogWarning(object message) => Write("Warning: ", message);
		public static void LogWarning(object message, Object context) => Write("Warning: ", message);
		public static void LogError(object message) => Write("Error: ", message);
		public static void LogError(object message, Object context) => Write("Error: ", message);
		public static void LogException(Exception e) => Write("Exception: ", e);
		public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));
	}
}
