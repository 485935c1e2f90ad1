/*
 * Drives whole scenes through the static test engine: scenes are registered and loaded, the engine
 * is stepped one fixed frame at a time, and input, saved progress, played clips, GUI calls and
 * page calls are read back from it. Every test starts from Engine.Reset, so saved progress and
 * recorded clips never carry over, and because that state is static the tests must not run in
 * parallel. Step counts turn into time at fifty steps a second, so Step(100) is two seconds. The
 * tests follow the game from the intro through level select, a level's pickup, hazards and finish,
 * the pause and mute controls, and the level music.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameFlowTests {

	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each one.
	/// </summary>
	public GameFlowTests() {
		Engine.Reset();
	}

	[Fact]
	public void IntroLoadsLevelSelectAfterTwoSeconds() {
		// Scene 0 builds an object carrying IntroSkip, and scene 1 is empty, so only the switch to
		// it is observed.
		Engine.AddScene(0, "Intro", () => new GameObject("Intro").AddComponent<IntroSkip>());
		Engine.AddScene(1, "LevelSelect", () => { });
		Application.LoadLevel(0);
		// One hundred steps make exactly two seconds; the intro is still showing then, and the
		// load lands on the following step.
		Engine.Step(100);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Step();
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// Registers the game's scenes, adds a mute controller and steps once so it has started. It
	/// then loads scene 1 and steps again so the level select is built and its scripts have run.
	/// </summary>
	static void LevelSelect() {
		Scenes.Register();
		new GameObject("MuteController").AddComponent<MuteController>();
		Engine.Step();
		Application.LoadLevel(1);
		Engine.Step();
	}

	/// <summary>
	/// A level counts as locked only when its lock sprite is drawn and its button script is also
	/// off, so a lock that is only half applied fails the check.
	/// </summary>
	static bool Locked(int n) {
		return GameObject.Find("Lock" + n).renderer.enabled && !GameObject.Find("Bolum Butonu " + n).GetComponent<ButtonScript>().enabled;
	}

	[Fact]
	public void LevelSelectWithNothingSavedLocksLevelsTwoToTenAndIgnoresTheirClicks() {
		LevelSelect();
		// With nothing saved, the level select stores 2 by itself; Range(2, 9) then covers levels
		// 2 to 10.
		Assert.Equal(2, PlayerPrefs.GetInt("playerLevel"));
		Assert.All(Enumerable.Range(2, 9), n => Assert.True(Locked(n)));
		// Clicking a locked button changes nothing, while button 1 loads scene 2, so button n
		// leads to scene n + 1.
		GameObject.Find("Bolum Butonu 2").SendMessage("OnMouseUpAsButton");
		Engine.Step();
		Assert.Equal(1, Application.loadedLevel);
		GameObject.Find("Bolum Butonu 1").SendMessage("OnMouseUpAsButton");
		Engine.Step();
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectWithFiveSavedOpensLevelsTwoToFour() {
		// A saved 5 opens buttons 2, 3 and 4 (Range(2, 3)) and keeps 5 to 10 locked (Range(5, 6));
		// button 4 then loads scene 5.
		PlayerPrefs.SetInt("playerLevel", 5);
		LevelSelect();
		Assert.All(Enumerable.Range(2, 3), n => Assert.False(Locked(n)));
		Assert.All(Enumerable.Range(5, 6), n => Assert.True(Locked(n)));
		GameObject.Find("Bolum Butonu 4").SendMessage("OnMouseUpAsButton");
		Engine.Step();
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void MilkThenBabyFinishesAndBabyUpSavesSubmitsAndLoadsTheNextLevel() {
		// Holding right walks the hero until it takes the milk, which plays taunt4, turns off the
		// milk's collider and sets both animator flags.
		PlayerControl hero = Play.Level(2);
		GameObject sut = GameObject.Find("Sut");
		Animator baby = GameObject.Find("Baby").GetComponent<Animator>();
		Engine.Hold(KeyCode.RightArrow);
		Program.StepUntil(() => hero.gotMilk);
		Assert.Equal("taunt4", Engine.Clips.Last().name);
		Assert.False(sut.collider2D.enabled);
		Assert.True(sut.GetComponent<Animator>().GetBool("alindi"));
		Assert.True(baby.GetBool("sutlu"));
		// The milk stays drawn for 34 more steps and is hidden on the 35th, about 0.7 s after the
		// pickup.
		Engine.Step(34);
		Assert.True(sut.renderer.enabled);
		Engine.Step();
		Assert.False(sut.renderer.enabled);

		// Walking on finishes the level; one step later the hero has stopped and the baby grows,
		// but the scene only changes once the babyUp state plays.
		Program.StepUntil(() => hero.finished);
		Engine.Step();
		Assert.Equal(0, hero.GetComponent<Rigidbody2D>().velocity.x);
		Assert.True(baby.GetBool("grow"));
		Assert.Equal(2, Application.loadedLevel);
		// Entering babyUp saves the scene index plus one, sends that value to the page as a stat
		// and loads the next scene.
		baby.Play("Base Layer.babyUp");
		Engine.Step();
		Assert.Equal(3, PlayerPrefs.GetInt("playerLevel"));
		Assert.Equal("kongregate.stats.submit(\"playerLevel\", 3)", Engine.PageCalls.Last());
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void ExitWithMilkFinishesTheLevel() {
		PlayerControl hero = Play.Level(2);
		Engine.Hold(KeyCode.RightArrow);
		Program.StepUntil(() => hero.gotMilk);
		// The exit is placed one unit ahead only after the milk is taken, so reaching it finishes
		// the level instead of killing the hero as in the hazard theory.
		GameObject exit = Scenes.Box("exit", hero.transform.position.x + 1, 0.5f, 1, 1);
		exit.tag = "BolumGec";
		exit.collider2D.isTrigger = true;
		Engine.Step();
		Assert.True(hero.finished);
		Assert.True(GameObject.Find("Baby").GetComponent<Animator>().GetBool("grow"));
	}

	[Fact]
	public void ProgressIsNeverLoweredStopsAtElevenAndTheLastLevelReturnsToLevelSelect() {
		// With 9 saved, finishing scene 4 loads scene 5 but keeps 9, and the level music object is
		// destroyed by the change.
		PlayerPrefs.SetInt("playerLevel", 9);
		Play.Level(4);
		GameObject music = GameObject.Find("LevelMusic1");
		GameObject.Find("Baby").GetComponent<Animator>().Play("Base Layer.babyUp");
		Engine.Step();
		Assert.Equal(9, PlayerPrefs.GetInt("playerLevel"));
		Assert.Equal(5, Application.loadedLevel);
		Assert.True(music == null);

		// Scene 11 is the last: finishing it leaves the saved 11 alone and returns to level
		// select. Two steps let the loaded scene build before babyUp is played.
		PlayerPrefs.SetInt("playerLevel", 11);
		Application.LoadLevel(11);
		Engine.Step(2);
		music = GameObject.Find("LevelMusic1");
		GameObject.Find("Baby").GetComponent<Animator>().Play("Base Layer.babyUp");
		Engine.Step();
		Assert.Equal(11, PlayerPrefs.GetInt("playerLevel"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(music == null);
		// Neither finish raised the saved value, and neither sent anything to the page.
		Assert.Empty(Engine.PageCalls);
	}

	/// <summary>
	/// Spike and Oldurucu boxes kill on solid contact; the BolumGec exit also kills when it is
	/// entered as a trigger without the milk.
	/// </summary>
	[Theory]
	[InlineData("spike", false)]
	[InlineData("Oldurucu", false)]
	[InlineData("BolumGec", true)]
	public void HazardOrExitWithoutMilkKillsAndReloadsOneSecondLater(string tag, bool trigger) {
		PlayerControl hero = Play.Level(2);
		GameObject hazard = Scenes.Box(tag, 1, 0.5f, 1, 1);
		hazard.tag = tag;
		hazard.collider2D.isTrigger = trigger;
		Engine.Step();
		// Death sets both health values to 0, plays taunt1 and turns off the hero's collider; on
		// the next step the hero is thrown upward.
		Assert.Equal(0, hero.health);
		Assert.Equal(0, hero.GetComponent<Animator>().GetInteger("Health"));
		Assert.Equal("taunt1", Engine.Clips.Last().name);
		Assert.False(hero.collider2D.enabled);
		Engine.Step();
		Assert.True(hero.GetComponent<Rigidbody2D>().velocity.y > 0);
		// The hero still exists 49 steps after the killing step and is gone on the 50th, one
		// second later, when scene 2 reloads.
		Engine.Step(48);
		Assert.True(hero != null);
		Engine.Step();
		Assert.True(hero == null);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TwoHazardsAtOnceKillOnlyOnce() {
		Play.Level(2);
		// Both boxes touch the hero in the same step, yet taunt1 must play only once.
		Scenes.Box("spike", 1, 0.5f, 1, 1).tag = "spike";
		Scenes.Box("saw", -1, 0.5f, 1, 1).tag = "Oldurucu";
		Engine.Step(2);
		Assert.Single(Engine.Clips, c => c.name == "taunt1");
	}

	[Fact]
	public void PauseMenuShowsTheLevelAndResumesRestartsOrGoesToLevelSelect() {
		// Scene 3 shows as LEVEL 2, one below its scene index. The pause stops time and audio and
		// draws three buttons: 0 resumes, 1 restarts the scene, 2 goes to level select.
		PlayerControl hero = Play.Level(3);
		Play.Press(KeyCode.P);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Contains(Engine.Gui, c => c.Kind == "Label" && c.Text == "LEVEL 2");
		Assert.Contains(Engine.Gui, c => c.Kind == "Box" && c.Text == "pauseSkin");
		Assert.Equal(3, Engine.Gui.Count(c => c.Kind == "Button"));
		// A second P resumes just as button 0 does, restoring time scale 1 and sound.
		Play.Press(KeyCode.P);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);

		Play.Press(KeyCode.P);
		Play.ClickButton(0);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);

		GameObject music = GameObject.Find("LevelMusic1");
		Play.Press(KeyCode.P);
		// Restarting destroys the hero and the level music along with the old scene, then reloads
		// scene 3.
		Play.ClickButton(1);
		Assert.True(hero == null);
		Assert.True(music == null);
		Assert.Equal(3, Application.loadedLevel);

		Play.Press(KeyCode.P);
		// Leaving for level select puts back the time scale of 1 that the pause had set to 0.
		Play.ClickButton(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MuteTogglesTheSoundAndTheHerosFlagWhichKeepsThePauseMenuSilent() {
		// M pauses all audio and marks the hero muted; while muted, neither closing the menu with
		// P nor its resume button brings sound back. A second M restores both.
		PlayerControl hero = Play.Level(2);
		Play.Press(KeyCode.M);
		Assert.True(AudioListener.pause);
		Assert.True(hero.muted);
		Play.Press(KeyCode.P);
		Play.Press(KeyCode.P);
		Assert.True(AudioListener.pause);
		Play.Press(KeyCode.P);
		Play.ClickButton(0);
		Assert.True(AudioListener.pause);
		Play.Press(KeyCode.M);
		Assert.False(AudioListener.pause);
		Assert.False(hero.muted);
	}

	[Fact]
	public void ASecondMuteControllerOrLevelMusicDestroysItselfAndTheFirstKeepsItsState() {
		// After muting in scene 2 and loading scene 3, a newly made MuteController removes itself
		// within a step, leaving the first controller still muted and the original music still
		// playing.
		Play.Level(2);
		MuteController mute = GameObject.Find("MuteController").GetComponent<MuteController>();
		AudioSource music = GameObject.Find("LevelMusic1").GetComponent<AudioSource>();
		Play.Press(KeyCode.M);
		Application.LoadLevel(3);
		Engine.Step();
		GameObject second = new GameObject("MuteController");
		second.AddComponent<MuteController>();
		Engine.Step();
		Assert.True(second == null);
		Assert.True(mute.muted);
		Assert.True(music.gameObject == GameObject.Find("LevelMusic1"));
		Assert.True(music.isPlaying);
		Assert.Equal(3, Application.loadedLevel);
	}

	/// <summary>
	/// Builds a level music object named LevelMusic1 with four music clips and two clips each for
	/// birds, wolves and bats.
	/// </summary>
	static AudioSource Music(int chapter) {
		GameObject o = new GameObject("LevelMusic1");
		AudioSource audio = o.AddComponent<AudioSource>();
		LevelMusic music = o.AddComponent<LevelMusic>();
		music.chapterNo = chapter;
		music.musicList = Scenes.Clips("music", 4);
		music.birdList = Scenes.Clips("bird", 2);
		music.wolfList = Scenes.Clips("wolf", 2);
		music.batList = Scenes.Clips("bat", 2);
		return audio;
	}

	[Fact]
	public void LevelMusicSilencesOthersLoopsItsChapterAndCallsAnAnimalEveryThreeToNineSeconds() {
		// A source that is already playing must be stopped when the level music starts.
		AudioSource other = new GameObject("other").AddComponent<AudioSource>();
		other.Play();
		AudioSource audio = Music(1);
		Engine.Step();
		Assert.False(other.isPlaying);
		Assert.Equal("music1", audio.clip.name);
		Assert.Equal(0.4f, audio.volume);
		Assert.True(audio.loop && audio.isPlaying);
		// No animal sounds in the first 149 steps, just under three seconds; by about 9.2 s one
		// has played, and chapter 1 only ever picks wolf clips.
		Engine.Step(148);
		Assert.Empty(Engine.Clips);
		Engine.Step(310);
		Assert.NotEmpty(Engine.Clips);
		Assert.All(Engine.Clips, c => Assert.StartsWith("wolf", c.name));
	}

	/// <summary>
	/// Chapter 3 loops music3 at 0.4, while chapter 5 uses music1 at 0.2; 600 steps (12 s), well
	/// past the nine seconds within which chapter 1 calls an animal, pass with no call.
	/// </summary>
	[Theory]
	[InlineData(3, "music3", 0.4f)]
	[InlineData(5, "music1", 0.2f)]
	public void LaterChaptersLoopTheirMusicWithoutAnimals(int chapter, string clip, float volume) {
		AudioSource audio = Music(chapter);
		Engine.Step(600);
		Assert.Equal(clip, audio.clip.name);
		Assert.Equal(volume, audio.volume);
		Assert.True(audio.isPlaying);
		Assert.Empty(Engine.Clips);
	}
}
