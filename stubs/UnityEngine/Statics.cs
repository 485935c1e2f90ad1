// Stand-in for the Unity engine: time, input, scenes, saved values, the screen and the GUI.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Space, UpArrow, LeftArrow, RightArrow, M, P }

	// "Horizontal" is Right (+1) or Left (-1); "Jump" is Space.
	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key) && !Engine.lastKeys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !Engine.keys.Contains(key) && Engine.lastKeys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.click.HasValue; }

		public static bool GetButton(string buttonName)
		{
			if (buttonName == "Jump")
				return GetKey(KeyCode.Space);
			return buttonName == "Horizontal" && (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.LeftArrow));
		}

		public static float GetAxis(string axisName)
		{
			if (axisName != "Horizontal")
				return 0;
			return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		// The load happens at the end of the frame.
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		// There is no browser: what would go to the page is recorded.
		public static void ExternalEval(string script) { Engine.Page(script); }
		public static void ExternalCall(string functionName, params object[] args)
		{
			IEnumerable<string> values = args.Select(a => a is string s ? "\"" + s + "\"" : string.Format(CultureInfo.InvariantCulture, "{0}", a));
			Engine.Page(functionName + "(" + string.Join(", ", values) + ")");
		}
	}

	// Kept in memory for the process.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
		public static bool fullScreen;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Nothing is drawn: each call is recorded in Engine.Gui. A button is pressed by a click in
	// its rect in that frame.
	public static class GUI
	{
		public static Color backgroundColor;

		public static void Label(Rect position, string text) { Engine.Gui.Add(new GuiCall("Label", position, text)); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void Box(Rect position, string text) { Engine.Gui.Add(new GuiCall("Box", position, text)); }
		public static void Box(Rect position, Texture image) { Box(position, image.name); }

		public static bool Button(Rect position, string text)
		{
			Engine.Gui.Add(new GuiCall("Button", position, text));
			return Engine.click.HasValue && position.Contains(Engine.click.Value);
		}
	}

	public class GUIStyle
	{
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
