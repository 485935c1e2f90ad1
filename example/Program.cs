/*
 * Plays one scripted run of the game on the stepping engine and prints what happens. It goes from
 * the intro to the level select and clicks a locked and an open level. It then drives the hero
 * right until the milk and the baby are reached, and finally pauses, leaves through the pause menu
 * and mutes. Each wait is a StepUntil on state the game scripts expose, and each Say reads what
 * the earlier steps left, so the order matters.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: registers the scenes and plays them with held keys and clicks,
/// printing what a player would see and hear.
/// </summary>
public static class Program {

	static void Say(string line) {
		Console.WriteLine("> " + line);
	}

	// Steps frames until the condition holds, at most ten seconds of them.
	public static void StepUntil(Func<bool> done) {
		// Each frame is 0.02 s at timeScale 1, so 500 frames make the ten seconds; if the
		// condition never holds, the loop just ends and the run goes on.
		for (int frame = 0; frame < 500 && !done(); frame++) {
			Engine.Step();
		}
	}

	static string Locks() {
		// Enumerable.Range(2, 9) yields 2 to 10; every Lock object must be active and have a
		// Renderer, or Find gives null and this throws.
		return string.Join(" ", Enumerable.Range(2, 9).Where(n => GameObject.Find("Lock" + n).renderer.enabled).Select(n => "Lock" + n));
	}

	public static void Main() {
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Step();
		Say("scene 0, the intro; the page was handed its site check");
		StepUntil(() => Application.loadedLevel == 1);
		// A load is done at the end of the frame that asked for it, so one more Step is needed for
		// the new scene's scripts to wake, start and draw.
		Engine.Step();
		Say("scene 1, the level select, " + Time.time.ToString("0.00") + " s in; locks shown: " + Locks());

		GameObject.Find("Bolum Butonu 2").SendMessage("OnMouseUpAsButton");
		Engine.Step();
		Say("click on level 2: locked, still scene " + Application.loadedLevel);
		GameObject.Find("Bolum Butonu 1").SendMessage("OnMouseUpAsButton");
		Engine.Step();
		Say("click on level 1: scene " + Application.loadedLevel);

		GameObject hero = GameObject.Find("hero");
		PlayerControl control = hero.GetComponent<PlayerControl>();
		StepUntil(() => control.grounded);
		Say("the hero lands on the ground at " + hero.transform.position + " and runs right");
		Engine.Hold(KeyCode.RightArrow);
		StepUntil(() => control.gotMilk);
		Say("milk taken at x " + hero.transform.position.x.ToString("0.0") + ", sound " + Engine.Clips.Last().name + "; Baby sutlu: " + GameObject.Find("Baby").GetComponent<Animator>().GetBool("sutlu"));
		StepUntil(() => control.finished);
		Engine.Release(KeyCode.RightArrow);
		Animator baby = GameObject.Find("Baby").GetComponent<Animator>();
		Say("the hero reaches the baby at x " + hero.transform.position.x.ToString("0.0") + " and stops; Baby grow: " + baby.GetBool("grow"));
		baby.Play("Base Layer.babyUp");
		StepUntil(() => Application.loadedLevel == 3);
		Engine.Step();
		Say("the baby stands up; scene " + Application.loadedLevel + " (level 2) loads; saved playerLevel " + PlayerPrefs.GetInt("playerLevel"));
		Say("page calls: " + string.Join("; ", Engine.PageCalls));

		// Held for a single Step, P is in that frame's keys but not in lastKeys, so it counts as
		// one press.
		Engine.Hold(KeyCode.P);
		Engine.Step();
		Engine.Release(KeyCode.P);
		Say("P: timeScale " + Time.timeScale + ", sound paused " + AudioListener.pause + "; the pause menu draws:");
		foreach (GuiCall call in Engine.Gui) {
			Console.WriteLine("    " + call.Kind + " " + call.Rect + " \"" + call.Text + "\"");
		}
		Rect levelSelect = Engine.Gui.Last().Rect;
		Engine.Click(levelSelect.x + levelSelect.width / 2, levelSelect.y + levelSelect.height / 2);
		Engine.Step();
		// The first Step delivers the click and loads the chosen scene at its end; the second runs
		// that scene's scripts so the locks can be read.
		Engine.Step();
		Say("click on the third button: scene " + Application.loadedLevel + ", timeScale " + Time.timeScale + "; locks shown: " + Locks());

		Engine.Hold(KeyCode.M);
		Engine.Step();
		Engine.Release(KeyCode.M);
		Say("M: sound paused " + AudioListener.pause + ", muted " + GameObject.Find("MuteController").GetComponent<MuteController>().muted);
	}
}
