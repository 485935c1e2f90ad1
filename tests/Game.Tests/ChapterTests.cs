/*
 * xUnit tests drive the chapter hero and the cut scenes frame by frame on the stepping engine.
 * Chapter and CutScene register the scenes a test needs, load one and step once so its scripts are
 * running. Keys are pressed through Play and frames are stepped. The tests then check what the
 * last frame drew in Engine.Gui, the clips in Engine.Clips, Application.loadedLevel,
 * Time.timeScale and AudioListener.pause.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The chapter hero (PlayerIdle) and the cut scenes.
public class ChapterTests {

	public ChapterTests() {
		// xUnit makes a new instance for each test, so this runs before each one; the engine's
		// state is static, and without Reset the objects, scenes and PlayerPrefs of one test would
		// reach the next.
		Engine.Reset();
	}

	static void ChapterLevel() {
		GameObject hero = Scenes.HeroBody(0, 0.5f);
		PlayerIdle idle = hero.AddComponent<PlayerIdle>();
		idle.taunts = Scenes.Clips("taunt", 7);
		idle.pauseSkin = Scenes.PauseSkin();
		Scenes.Props();
	}

	// Scenes 16, 17 and 41 hold the chapter hero; 0 is an empty intro.
	static PlayerIdle Chapter(int scene) {
		Engine.AddScene(0, "Intro", () => { });
		foreach (int n in new[] { 16, 17, 41 }) {
			Engine.AddScene(n, "Chapter" + n, ChapterLevel);
		}
		Application.LoadLevel(scene);
		// The load asked for between frames happens at the start of this Step, so the hero has
		// woken, started and drawn once before Find runs.
		Engine.Step();
		return GameObject.Find("hero").GetComponent<PlayerIdle>();
	}

	[Theory]
	[InlineData(16, "Jungle 15")]
	[InlineData(17, "Cemetary 1")]
	[InlineData(41, "Caves 10")]
	public void ChapterHeroLabelsItsLevel(int scene, string label) {
		Chapter(scene);
		// Engine.Gui holds only the last frame's OnGUI calls, so the label has to be drawn every
		// frame.
		Assert.Contains(Engine.Gui, c => c.Kind == "Label" && c.Text == label);
	}

	[Theory]
	[InlineData(16, 17)]
	[InlineData(41, 0)]
	public void ChapterHeroFinishesWithMilkAndLoadsTheNextSceneTwoSecondsLater(int scene, int next) {
		PlayerIdle hero = Chapter(scene);
		GameObject music = GameObject.Find("LevelMusic1");
		Engine.Hold(KeyCode.RightArrow);
		Program.StepUntil(() => hero.finished);
		Assert.True(hero.gotMilk);
		Assert.Contains(Engine.Clips.Last().name, new[] { "taunt5", "taunt6" });
		// Two seconds is 100 frames of 0.02 s: after 99 the scene is unchanged, and the 100th
		// makes the switch, with the engine's 1e-6 tolerance keeping float sums from costing a
		// frame.
		Engine.Step(99);
		Assert.Equal(scene, Application.loadedLevel);
		Engine.Step();
		Assert.Equal(next, Application.loadedLevel);
		// Object's == makes a destroyed object equal null, so this holds only if the load
		// destroyed the level music.
		Assert.True(music == null);
	}

	[Fact]
	public void ChapterHeroDiesOnceAndReloadsTwoSecondsLater() {
		PlayerIdle hero = Chapter(16);
		// Hazards on both sides of the hero at x 0 touch it in the same frame, yet health must end
		// at 0 with taunt1 played once.
		Scenes.Box("spike", 1, 0.5f, 1, 1).tag = "spike";
		Scenes.Box("saw", -1, 0.5f, 1, 1).tag = "Oldurucu";
		Engine.Step();
		Assert.Equal(0, hero.health);
		Assert.Single(Engine.Clips, c => c.name == "taunt1");
		Engine.Step(99);
		Assert.True(hero != null);
		Engine.Step();
		// hero is the PlayerIdle component; the reload destroys it, so the overloaded == now
		// reports null.
		Assert.True(hero == null);
		Assert.Equal(16, Application.loadedLevel);
	}

	[Fact]
	public void ChapterHeroPausesWithItsOwnMenu() {
		Chapter(17);
		Play.Press(KeyCode.P);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Contains(Engine.Gui, c => c.Kind == "Box" && c.Text == "pauseSkin" && c.Rect.width == 128);
		Assert.Equal(3, Engine.Gui.Count(c => c.Kind == "Button"));
		Play.ClickButton(0);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	/// <summary>
	/// Registered as scenes 47 to 51, so cut scene n (scene 41 + n) ends on scene 46 + n; for n = 1
	/// that is 42 and then 47, C1B1.
	/// </summary>
	static readonly string[] Ends = { "C1B1", "C1B2", "C2B1", "C3B1", "AnaMenu" };

	// Cut scene n is scene 41 + n, entered with the MuteController that the intro leaves behind.
	static void CutScene(int n) {
		for (int i = 0; i < Ends.Length; i++) {
			Engine.AddScene(47 + i, Ends[i], () => { });
		}
		Engine.AddScene(41 + n, "CutScene" + n, () => {
			foreach (string who in new[] { "Mike", "Baby", "Divider" }) {
				new GameObject("bubble_" + who).AddComponent<Renderer>();
			}
			GameObject hero = new GameObject("heroCutScene" + n);
			Texture2D skin = Scenes.PauseSkin();
			switch (n) {
				case 1: hero.AddComponent<CutScene1>().pauseSkin = skin; break;
				case 2: hero.AddComponent<CutScene2>().pauseSkin = skin; break;
				case 3: hero.AddComponent<CutScene3>().pauseSkin = skin; break;
				case 4: hero.AddComponent<CutScene4>().pauseSkin = skin; break;
				case 5: hero.AddComponent<CutScene5>().pauseSkin = skin; break;
			}
		});
		// Engine.Load destroys every object whose root is not kept, so this MuteController reaches
		// the cut scene only if its script keeps it with DontDestroyOnLoad.
		new GameObject("MuteController").AddComponent<MuteController>();
		Engine.Step();
		Application.LoadLevel(41 + n);
		Engine.Step();
	}

	static GuiCall Line() {
		// Single throws unless the frame drew exactly one label besides the Press Space prompt.
		return Engine.Gui.Single(c => c.Kind == "Label" && c.Text != "Press Space");
	}

	static bool Shown(string who) {
		return GameObject.Find("bubble_" + who).renderer.enabled;
	}

	[Theory]
	[InlineData(1, 8)]
	[InlineData(2, 13)]
	[InlineData(3, 9)]
	[InlineData(4, 5)]
	[InlineData(5, 11)]
	public void EachCutSceneShowsItsLinesThenLoadsTheNextScene(int n, int lines) {
		CutScene(n);
		// The first lines − 1 presses must each change the spoken line; the next press must load
		// the scene after.
		for (int i = 1; i < lines; i++) {
			string before = Line().Text;
			Play.Press(KeyCode.Space);
			Assert.NotEqual(before, Line().Text);
		}
		Assert.Equal(41 + n, Application.loadedLevel);
		Play.Press(KeyCode.Space);
		Assert.Equal(46 + n, Application.loadedLevel);
	}

	[Fact]
	public void CutSceneLabelFollowsTheSpeakersBubble() {
		CutScene(1);
		Assert.True(Shown("Baby") && !Shown("Mike"));
		// Records compare by value, so kind, rect and text must all match; the rect pins where the
		// line is drawn for Baby's bubble.
		Assert.Equal(new GuiCall("Label", new Rect(605, 45, 100, 20), "Help! Help!"), Line());
		Play.Press(KeyCode.Space);
		Assert.Equal("Heeeeeelp!", Line().Text);
		Assert.True(Shown("Baby") && !Shown("Mike"));
		// A click anywhere advances the line as Space does, and the label moves to Mike's bubble.
		Engine.Click(10, 10);
		Engine.Step();
		Assert.Equal(new GuiCall("Label", new Rect(187, 576, 100, 20), "What happened\nlittle one?"), Line());
		Assert.True(Shown("Mike") && !Shown("Baby"));
	}

	[Fact]
	public void CutSceneIgnoresSpaceWhilePausedAndResumesFromItsMenu() {
		CutScene(1);
		Play.Press(KeyCode.P);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal(3, Engine.Gui.Count(c => c.Kind == "Button"));
		// Space while paused must leave the first line in place.
		Play.Press(KeyCode.Space);
		Assert.Equal("Help! Help!", Line().Text);
		Play.ClickButton(0);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Play.Press(KeyCode.Space);
		Assert.Equal("Heeeeeelp!", Line().Text);
	}

	[Fact]
	public void MuteReachesTheCutSceneHeroAndStaysSilentThroughItsPauseMenu() {
		CutScene(1);
		CutScene1 hero = GameObject.Find("heroCutScene1").GetComponent<CutScene1>();
		Play.Press(KeyCode.M);
		Assert.True(hero.muted);
		Play.Press(KeyCode.P);
		// Pausing and resuming while muted must leave the sound paused; the second M must clear
		// both the flag and the pause.
		Play.Press(KeyCode.P);
		Assert.True(AudioListener.pause);
		Play.Press(KeyCode.M);
		Assert.False(hero.muted);
		Assert.False(AudioListener.pause);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void CutSceneCopiesTheMutedFlagAtStartAndStaysSilentThroughPause(int n) {
		new GameObject("MuteController").AddComponent<MuteController>();
		Engine.Step();
		// Muting happens before the cut scene loads, so the cut scene hero has to take the flag
		// when it starts; after the pause and resume, time runs again but the sound stays paused.
		Play.Press(KeyCode.M);
		CutScene(n);
		Play.Press(KeyCode.P);
		Play.Press(KeyCode.P);
		Assert.Equal(1, Time.timeScale);
		Assert.True(AudioListener.pause);
	}
}
