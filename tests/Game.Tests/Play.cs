using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine as a player would: levels from the example's build list, key presses and
/// clicks on drawn buttons.
/// </summary>
static class Play {

	// A level of the build list, entered with the MuteController that the intro leaves behind.
	public static PlayerControl Level(int scene) {
		Scenes.Register();
		new GameObject("MuteController").AddComponent<MuteController>();
		Engine.Step();
		Application.LoadLevel(scene);
		Engine.Step();
		return GameObject.Find("hero").GetComponent<PlayerControl>();
	}

	public static GameObject At(string name, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	// Holds the key for a frame and lets it go in the next.
	public static void Press(KeyCode key) {
		Engine.Hold(key);
		Engine.Step();
		Engine.Release(key);
		Engine.Step();
	}

	// Clicks the middle of the n-th button drawn in the last frame.
	public static void ClickButton(int n) {
		Rect r = Engine.Gui.Where(c => c.Kind == "Button").ElementAt(n).Rect;
		Engine.Click(r.x + r.width / 2, r.y + r.height / 2);
		Engine.Step();
	}
}
