// Stand-in for the Unity engine's static services (time, screen, input, log, saved preferences,
// application, IMGUI) and for the Android bridge, which reaches a stand-in of the game's activity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public enum KeyCode
	{
		Escape,
		H
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Log("log " + message);
		}
	}

	/// <summary>The saved progress: ints and strings by key, kept in a file between runs.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			// With no file given to Load, saving keeps nothing, unlike Unity, which writes the
			// preferences to its own storage.
			if (file == null)
			{
				return;
			}
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				lines.Add((pair.Value is int ? "int\t" : "string\t") + pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}

		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length == 3)
				{
					values[parts[1]] = parts[0] == "int" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
				}
			}
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; }
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.LoadLevel(index);
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large
	}

	public static class Handheld
	{
		/// <summary>
		/// The style is ignored here; Unity keeps it for the indicator that StartActivityIndicator
		/// then shows.
		/// </summary>
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator()
		{
			Engine.Print("activity indicator shown");
		}
	}

	public class AndroidJavaObject
	{
		public void CallStatic(string methodName, params object[] args)
		{
			AndroidActivity.Call(methodName, args);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			return (ReturnType)AndroidActivity.Call(methodName, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		/// <summary>
		/// Only UnityPlayer.currentActivity is answered, and with a bare object rather than an
		/// activity; other fields throw here instead of being read from Java.
		/// </summary>
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity")
			{
				throw new InvalidOperationException("java.lang.NoSuchFieldError: " + className + "." + fieldName);
			}
			return (FieldType)(object)new AndroidJavaObject();
		}
	}

	/// <summary>
	/// Stand-in for the game's Android activity: it records the ads and toasts it is asked for, ends
	/// the game on QuiteGame and answers GetAdFlag from AdFlags, which only a test's own call fills.
	/// </summary>
	public static class AndroidActivity
	{
		public static readonly HashSet<int> AdFlags = new HashSet<int>();

		internal static object Call(string method, object[] args)
		{
			switch (method)
			{
				case "OnShowAd":
					Engine.Print("activity OnShowAd(" + args[0] + ")");
					return null;
				case "OnShowToast":
					Engine.Print("activity OnShowToast");
					return null;
				case "QuiteGame":
					Engine.Print("activity QuiteGame");
					Engine.End();
					return null;
				case "GetAdFlag":
					bool flag = AdFlags.Contains((int)args[0]);
					Engine.Print("activity GetAdFlag(" + args[0] + "): " + (flag ? "true" : "false"));
					return flag;
			}
			throw new InvalidOperationException("java.lang.NoSuchMethodError: " + method);
		}
	}

	public class GUIStyle : Object
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>
	/// IMGUI: every draw is recorded with its screen rectangle, through GUI.matrix and the group
	/// offset; the first button drawn over the pending click takes it.
	/// </summary>
	public static class GUI
	{
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		internal static Vector2 offset;

		public static Matrix4x4 matrix { get; set; }
		public static Color color { get; set; }
		public static GUISkin skin { get; set; }

		internal static void Begin()
		{
			matrix = default(Matrix4x4);
			color = Color.white;
			skin = new GUISkin();
			groups.Clear();
			offset = new Vector2(0, 0);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Draw("button", position, text.Length > 0 ? "\"" + text + "\"" : style.name);
		}

		public static bool Button(Rect position, string text)
		{
			return Draw("button", position, "\"" + text + "\"");
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("texture", position, image.name);
		}

		public static void Label(Rect position, Texture image)
		{
			DrawTexture(position, image);
		}

		public static void Label(Rect position, string text)
		{
			Draw("label", position, "\"" + text + "\"");
		}

		/// <summary>
		/// The style, font size included, is ignored here, while Unity draws the label with it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style)
		{
			Label(position, text);
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup()
		{
			offset = groups.Pop();
		}

		static bool Draw(string kind, Rect rect, string name)
		{
			float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
			for (int corner = 0; corner < 4; corner++)
			{
				Vector3 p = matrix.MultiplyPoint(new Vector3(offset.x + rect.x + rect.width * (corner & 1), offset.y + rect.y + rect.height * (corner >> 1), 0));
				left = Math.Min(left, p.x);
				right = Math.Max(right, p.x);
				top = Math.Min(top, p.y);
				bottom = Math.Max(bottom, p.y);
			}
			double angle = Math.Round(Math.Atan2(matrix[1, 0], matrix[1, 1]) * Mathf.Rad2Deg);
			Engine.drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} at ({2:0},{3:0} {4:0}x{5:0}){6}{7}", kind, name, left, top, right - left, bottom - top,
				angle != 0 ? " turned " + angle : "", color.ToString() != "white" ? " " + color : ""));
			Vector2? click = Engine.click;
			if (kind != "button" || click == null || click.Value.x < left || click.Value.x > right || click.Value.y < top || click.Value.y > bottom)
			{
				return false;
			}
			Engine.click = null;
			return true;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 pivot = new Vector3(GUI.offset.x + pivotPoint.x, GUI.offset.y + pivotPoint.y, 0);
			GUI.matrix = GUI.matrix * Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one);
		}
	}
}
