// Stand-in for the Unity engine: the Android bridge, TouchScreenKeyboard and SystemInfo.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	// Every Call is recorded in Player.NativeCalls as "name(arg, ...)"; the native side answers nothing.
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		static string Arg(object a) => a == null ? "null" : Convert.ToString(a, CultureInfo.InvariantCulture);
		public void Call(string methodName, params object[] args)
		{
			Player.NativeCalls.Add(methodName + "(" + string.Join(", ", (args ?? new object[] { null }).Select(Arg)) + ")");
		}
		public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return default; }
		public void CallStatic(string methodName, params object[] args) => Call(methodName, args);
		public T CallStatic<T>(string methodName, params object[] args) { Call(methodName, args); return default; }
		// A static that is an object (UnityPlayer.currentActivity) is a stand-in object; any other is default.
		public T GetStatic<T>(string fieldName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default;
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	// The host types with Opened.text = "..." and ends with Opened.active = false.
	public class TouchScreenKeyboard
	{
		public static bool isSupported => true;
		public static bool hideInput { get; set; }
		public static TouchScreenKeyboard Opened { get; private set; }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true,
			bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			return Opened = new TouchScreenKeyboard { text = text ?? "", active = true };
		}
		public string text { get; set; }
		public bool active { get; set; }
		public bool done => !active;
	}

	public static class SystemInfo
	{
		public static string deviceName => "Stand-in device";
	}
}
