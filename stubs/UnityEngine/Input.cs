// Stand-in for the Unity engine: input set by the start, immediate-mode GUI, the screen and PlayerPrefs.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum TouchPhase { Began, Stationary, Ended }

	public class Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>One-frame clicks and keys, held axes and one finger, as the start sets them.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		static bool mouseUp;
		static string key;
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch finger;

		public static Touch[] touches => finger == null ? new Touch[0] : new[] { finger };
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static bool GetKeyDown(string name) => name == key;
		public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;

		public static void Click(Vector3 point) {
			mousePosition = point;
			mouseUp = true;
		}

		public static void Press(string name) => key = name;
		public static void SetAxis(string name, float value) => axes[name] = value;
		public static void Down(Vector2 point) => finger = new Touch { phase = TouchPhase.Began, position = point };

		public static void Lift() {
			if (finger != null)
				finger.phase = TouchPhase.Ended;
		}

		internal static void EndFrame() {
			mouseUp = false;
			key = null;
			if (finger?.phase == TouchPhase.Ended)
				finger = null;
			else if (finger != null)
				finger.phase = TouchPhase.Stationary;
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle(), box = new GUIStyle();
	}

	/// <summary>Records what is drawn each frame; rects count from the screen's top-left.</summary>
	public static class GUI {
		public static GUISkin skin = new GUISkin();
		public static List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();

		public static void Box(Rect rect, string text) => drawn.Add(("box", text, rect));

		/// <summary>True in the frame in which mouse button 0 is released inside the rect.</summary>
		public static bool Button(Rect rect, string text) {
			drawn.Add(("button", text, rect));
			return Input.GetMouseButtonUp(0)
				&& rect.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	public static class Screen {
		public const int width = 1024, height = 768;
	}

	/// <summary>Keeps ints in PlayerPrefs.txt in the working directory, a "key=value" line each.</summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;

		public static void SetInt(string key, int value) {
			Values[key] = value;
			Save();
		}

		public static void DeleteAll() {
			Values.Clear();
			Save();
		}

		public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
	}
}
