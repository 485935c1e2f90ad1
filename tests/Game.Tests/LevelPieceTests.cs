/*
 * Tests the small level scripts one at a time on objects built on the spot instead of a full
 * scene: camera triggers, blades, moving platforms, springs, sound sources, the spawner, the bat,
 * the kill zone, rockets, score text and visual helpers. The constructor resets the static engine
 * before each test. Helpers build the four split-screen cameras, a named trigger box that carries
 * CameraMover, and a body with no gravity that trips whatever trigger it overlaps. Steps run fifty
 * to a second, so most expected values are a rate multiplied by a step count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPieceTests {

	public LevelPieceTests() {
		Engine.Reset();
	}

	// Four cameras in a two by two split: 1 top left, 2 top right, 3 bottom left, 4 bottom right.
	static Camera[] Cameras() {
		string[] names = { "Camera", "Camera2", "Camera3", "Camera4" };
		Rect[] rects = { new Rect(0, 0.5f, 0.5f, 0.5f), new Rect(0.5f, 0.5f, 0.5f, 0.5f), new Rect(0, 0, 0.5f, 0.5f), new Rect(0.5f, 0, 0.5f, 0.5f) };
		return names.Select((name, i) => {
			Camera c = new GameObject(name).AddComponent<Camera>();
			c.rect = rects[i];
			return c;
		}).ToArray();
	}

	/// <summary>
	/// The trigger's name selects what CameraMover does with the cameras.
	/// </summary>
	static GameObject Trigger(string name, float x) {
		GameObject trigger = Scenes.Box(name, x, 0, 1, 1);
		trigger.collider2D.isTrigger = true;
		trigger.AddComponent<CameraMover>();
		return trigger;
	}

	/// <summary>
	/// Gravity is off so this body stays where it is placed and only enters a trigger when it is
	/// moved onto one.
	/// </summary>
	static GameObject HeroTrigger() {
		GameObject hero = Scenes.Box("heroTrigger", 0, 0, 1, 1);
		hero.AddComponent<Rigidbody2D>().gravityScale = 0;
		return hero;
	}

	[Fact]
	public void UpperSwapSlidesCamerasOneAndTwoAcrossThenLocksOutALeftSwap() {
		Camera[] cams = Cameras();
		GameObject upper = Trigger("Trigger_upperswap", 0);
		GameObject left = Trigger("Trigger_leftswap", 10);
		GameObject hero = HeroTrigger();
		// By ten steps the upper swap has turned off its own collider, so it fires only once, and
		// cameras 1 and 2 are midway through their slide; by sixty steps they have traded places.
		Engine.Step(10);
		Assert.False(upper.collider2D.enabled);
		Assert.InRange(cams[0].rect.x, 0.05f, 0.45f);
		Assert.InRange(cams[1].rect.x, 0.05f, 0.45f);
		Engine.Step(50);
		Assert.Equal(new Rect(0.5f, 0.5f, 0.5f, 0.5f), cams[0].rect);
		Assert.Equal(new Rect(0, 0.5f, 0.5f, 0.5f), cams[1].rect);

		// Moving onto the left swap turns it off but starts no move: after the upper swap, camera
		// 1 stays top right and camera 3 stays bottom left.
		hero.transform.position = new Vector3(10, 0, 0);
		Engine.Step(60);
		Assert.False(left.collider2D.enabled);
		Assert.False(left.GetComponent<CameraMover>().moving);
		Assert.Equal(new Rect(0.5f, 0.5f, 0.5f, 0.5f), cams[0].rect);
		Assert.Equal(new Rect(0, 0, 0.5f, 0.5f), cams[2].rect);
	}

	[Fact]
	public void TurnTriggerTurnsItsCameraAQuarterInThreeDegreeSteps() {
		Camera[] cams = Cameras();
		Trigger("Trigger_1cw", 0);
		HeroTrigger();
		// Trigger_1cw turns camera 1 by 3 degrees a step, so 30 steps reach 90, where it stops;
		// camera 2 is left alone.
		Engine.Step();
		Assert.Equal(3, cams[0].transform.eulerAngles.z, 3);
		Engine.Step(40);
		Assert.Equal(90, cams[0].transform.eulerAngles.z, 3);
		Assert.Equal(0, cams[1].transform.eulerAngles.z, 3);
	}

	[Fact]
	public void FinishZoomGrowsTheChosenCameraOnceTheHeroIsFinished() {
		PlayerControl hero = Play.Level(2);
		Camera cam = new GameObject("Camera").AddComponent<Camera>();
		// hangiCamera 1 selects the object named Camera.
		new GameObject("zoom").AddComponent<finishScene>().hangiCamera = 1;
		Engine.Hold(KeyCode.RightArrow);
		Program.StepUntil(() => hero.finished);
		// Until the finish the camera keeps its full rect; on the next step it jumps to the top
		// left quarter, then grows back to full over about 30 steps and holds there.
		Assert.Equal(new Rect(0, 0, 1, 1), cam.rect);
		Engine.Step();
		Assert.Equal(new Rect(0, 0.5f, 0.5f, 0.5f), cam.rect);
		Engine.Step(30);
		Rect end = cam.rect;
		Assert.InRange(end.y, -0.001f, 0.02f);
		Assert.InRange(end.width, 0.98f, 1.001f);
		Engine.Step(10);
		Assert.Equal(end, cam.rect);
	}

	[Fact]
	public void BladeWaitsThenTurnsAQuarterIdlesAStepAndRepeatsEitherWay() {
		BladeRevolver ccw = new GameObject("blade").AddComponent<BladeRevolver>();
		BladeRevolver cw = new GameObject("blade2").AddComponent<BladeRevolver>();
		cw.CW = true;
		cw.delayTime = 1;
		// The blade with no delay turns 3 degrees a step, so its quarter turn takes 30 steps; it
		// rests one step at 90 and then turns again. The clockwise blade waits its 1 s (50 steps)
		// at 0, then its angle falls and wraps into the range 300 to 359.
		Engine.Step(30);
		Assert.Equal(90, ccw.transform.eulerAngles.z, 3);
		Engine.Step();
		Assert.Equal(90, ccw.transform.eulerAngles.z, 3);
		Engine.Step();
		Assert.Equal(93, ccw.transform.eulerAngles.z, 3);
		Assert.Equal(0, cw.transform.eulerAngles.z, 3);
		Engine.Step(28);
		Assert.InRange(cw.transform.eulerAngles.z, 300, 359);
	}

	[Fact]
	public void PlatformWaitsThenMovesAboutMaxUnitsEachWay() {
		PlatformMover up = new GameObject("lift").AddComponent<PlatformMover>();
		PlatformMover side = Play.At("ferry", 0, 3, 0).AddComponent<PlatformMover>();
		side.horizontal = true;
		side.delayTime = 1;
		// The lift rises at 2.5 units a second from the start, so 50 steps put it at 2.5 and it
		// reaches its top near 5 after about two seconds. The ferry waits 1 s first, so by then it
		// has moved only about 2.5 along x, keeping y at 3. The lift then comes back down to 0.
		Engine.Step(50);
		Assert.Equal(2.5f, up.transform.position.y, 3);
		Program.StepUntil(() => up.reachedMax);
		Assert.InRange(up.transform.position.y, 4.9f, 5.06f);
		Assert.Equal(3, side.transform.position.y);
		Assert.InRange(side.transform.position.x, 2.4f, 2.6f);
		Program.StepUntil(() => up.reachedMin);
		Assert.Equal(0, up.transform.position.y, 1);
	}

	[Fact]
	public void SpringAnimationDecaysAndAPlayerLandingResetsIt() {
		GameObject spring = Scenes.Box("spring", 0, 0, 2, 1);
		Animator anim = spring.AddComponent<Animator>();
		spring.AddComponent<Jumper>();
		GameObject player = Scenes.Box("player", 0, 5, 1, 1);
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>();
		// The spring's trigger value drops a little each step and stands at -0.27 after ten. The
		// player falling from y 5 sets it to 1 on landing, and it falls again from there, to 0.97
		// one step later.
		Engine.Step(10);
		Assert.Equal(-0.27f, anim.GetFloat("trigger"), 3);
		Program.StepUntil(() => anim.GetFloat("trigger") > 0);
		Assert.Equal(1, anim.GetFloat("trigger"));
		Engine.Step();
		Assert.Equal(0.97f, anim.GetFloat("trigger"), 3);
	}

	[Fact]
	public void LavaPitLoopsItsFirstClipAtFullVolume() {
		GameObject pit = new GameObject("lava");
		AudioSource audio = pit.AddComponent<AudioSource>();
		pit.AddComponent<LavCukuruSesi>().bubbleList = Scenes.Clips("bubble", 2);
		// The pit loops its first clip, bubble0, at full volume.
		Engine.Step();
		Assert.Equal("bubble0", audio.clip.name);
		Assert.Equal(1, audio.volume);
		Assert.True(audio.loop && audio.isPlaying);
	}

	[Fact]
	public void SoundVolumeIsOneOverTheDistanceToTheHero() {
		GameObject hero = Play.At("hero", 4, 0, 0);
		GameObject source = new GameObject("torch");
		AudioSource audio = source.AddComponent<AudioSource>();
		source.AddComponent<SoundControl>();
		// With the hero 4 units away the volume is 1/4; at a distance of 2 it is 1/2.
		Engine.Step();
		Assert.Equal(0.25f, audio.volume);
		hero.transform.position = new Vector3(0, 2, 0);
		Engine.Step();
		Assert.Equal(0.5f, audio.volume);
	}

	[Fact]
	public void SpawnerSoundsOnceThenDropsOneRockAndGoes() {
		GameObject rock = new GameObject("rock");
		rock.SetActive(false);
		GameObject spawner = new GameObject("spawner");
		Spawner s = spawner.AddComponent<Spawner>();
		s.dusentas = rock;
		s.dusentasClips = Scenes.Clips("fall", 3);
		// No sound plays in the first 64 steps; within two more, a single fall clip plays, and no
		// second one follows. The rock comes later: there is none after 146 steps but one after
		// 466 (about 9.3 s), at y 24 and z 3 with x between -15 and 9, and by then the spawner has
		// destroyed itself.
		Engine.Step(64);
		Assert.Empty(Engine.Clips);
		Engine.Step(2);
		Assert.StartsWith("fall", Assert.Single(Engine.Clips).name);
		Engine.Step(80);
		Assert.Null(GameObject.Find("rock(Clone)"));
		Engine.Step(320);
		Vector3 at = GameObject.Find("rock(Clone)").transform.position;
		Assert.InRange(at.x, -15, 9);
		Assert.Equal(24, at.y);
		Assert.Equal(3, at.z);
		Assert.True(spawner == null);
		Assert.Single(Engine.Clips);
	}

	[Fact]
	public void BatWaitsFliesItsBoxRestsReachesTheTopAndHoldsWhenTimeIsScaled() {
		GameObject bat = new GameObject("bat");
		bat.AddComponent<YarasaUcusu>().ucusDelay = 1;
		// The 1 s delay keeps the bat at the origin for 45 steps.
		Engine.Step(45);
		Assert.Equal(Vector3.zero, bat.transform.position);
		bool rested = false;
		float top = 0;
		int still = 0;
		// 8000 steps is 160 s of flight; still counts the steps in a row without movement, and
		// more than 200 of them, four seconds, happen only at the top.
		for (int i = 0; i < 8000; i++) {
			Vector3 before = bat.transform.position;
			Engine.Step();
			Vector3 at = bat.transform.position;
			still = at.Equals(before) ? still + 1 : 0;
			// Only the final point at the top rests longer than the 2-3 s of the others.
			if (still > 200) {
				rested = true;
				Assert.InRange(at.y, 23, 24);
			}
			top = System.Math.Max(top, at.y);
			Assert.InRange(at.x, -16, 9);
		}
		Assert.True(rested);
		Assert.InRange(top, 23, 24);
		Assert.Equal(4, bat.transform.position.z);
		// At time scale 0.5 the bat does not move at all.
		Time.timeScale = 0.5f;
		Vector3 held = bat.transform.position;
		Engine.Step(20);
		Assert.Equal(held, bat.transform.position);
	}

	[Fact]
	public void KillZoneSplashesWhatFallsInAndReloadsTwoSecondsAfterThePlayer() {
		// The rock starts closer to the pit than the player, so it falls in first.
		Engine.AddScene(0, "Pit", () => {
			GameObject player = Scenes.Box("player", 0, 3, 1, 1);
			player.tag = "Player";
			player.AddComponent<Rigidbody2D>();
			Scenes.Box("rock", 5, 0, 1, 1).AddComponent<Rigidbody2D>();
			GameObject camera = Play.At("Main Camera", 0, 0, -10);
			camera.tag = "MainCamera";
			camera.AddComponent<CameraFollow>();
			new GameObject("HealthBar").tag = "HealthBar";
			GameObject splash = new GameObject("splash");
			splash.SetActive(false);
			GameObject pit = Scenes.Box("pit", 0, -3, 20, 1);
			pit.collider2D.isTrigger = true;
			pit.AddComponent<Remover>().splash = splash;
		});
		Application.LoadLevel(0);
		Engine.Step();
		GameObject player = GameObject.Find("player"), rock = GameObject.Find("rock");
		GameObject camera = GameObject.Find("Main Camera"), bar = GameObject.Find("HealthBar");
		// While the player is still falling the camera follows it at z -10 and the health bar
		// stays shown; every body that falls in leaves a splash clone.
		Program.StepUntil(() => rock == null);
		Assert.Equal(new Vector3(player.transform.position.x, player.transform.position.y, -10), camera.transform.position);
		Assert.True(bar.activeSelf);
		Assert.NotNull(GameObject.Find("splash(Clone)"));
		// Once the player falls in, following stops, the bar hides and the camera stays put for 99
		// steps; on the 100th (2 s) the scene reloads, which destroys the old camera and builds a
		// new player.
		Program.StepUntil(() => player == null);
		Vector3 last = camera.transform.position;
		Assert.False(camera.GetComponent<CameraFollow>().enabled);
		Assert.False(bar.activeSelf);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == "splash(Clone)"));
		Engine.Step(99);
		Assert.Equal(last, camera.transform.position);
		Engine.Step();
		Assert.True(camera == null);
		Assert.NotNull(GameObject.Find("player"));
	}

	/// <summary>
	/// Builds a rocket as a trigger box with no gravity whose explosion is an inactive blast
	/// object.
	/// </summary>
	static Rocket Rocket(float x) {
		GameObject blast = new GameObject("blast");
		blast.SetActive(false);
		GameObject rocket = Scenes.Box("rocket", x, 0, 1, 1);
		rocket.collider2D.isTrigger = true;
		rocket.AddComponent<Rigidbody2D>().gravityScale = 0;
		Rocket r = rocket.AddComponent<Rocket>();
		r.explosion = blast;
		return r;
	}

	[Fact]
	public void RocketRemovesItselfAfterTwoSeconds() {
		Rocket rocket = Rocket(0);
		// A rocket is still present after 100 steps and gone on the 101st, two seconds after it
		// was made.
		Engine.Step(100);
		Assert.True(rocket != null);
		Engine.Step();
		Assert.True(rocket == null);
	}

	[Fact]
	public void RocketHurtsEnemiesBlowsUpBombPickupsPassesThePlayerAndExplodesOnAnythingElse() {
		Rocket atEnemy = Rocket(0), atBomb = Rocket(10), atPlayer = Rocket(20), atWall = Rocket(30);
		GameObject enemy = Scenes.Box("enemy", 0, 0, 1, 1);
		enemy.tag = "Enemy";
		Enemy e = enemy.AddComponent<Enemy>();
		GameObject crate = Play.At("crate", 10, 0, 0);
		GameObject pickup = Scenes.Box("pickup", 10, 0, 1, 1);
		pickup.tag = "BombPickup";
		pickup.transform.parent = crate.transform;
		GameObject bombBlast = new GameObject("bombBlast");
		bombBlast.SetActive(false);
		pickup.AddComponent<Bomb>().explosion = bombBlast;
		Scenes.Box("player", 20, 0, 1, 1).tag = "Player";
		Scenes.Box("wall", 30, 0, 1, 1);
		// Each rocket starts overlapping one target, ten units apart. The enemy hit leaves HP at 1
		// and removes the rocket; the bomb pickup destroys its parent crate and the rocket and
		// spawns its own blast at the pickup; the player is passed through; the wall hit removes
		// the rocket. Two rocket blasts remain in total.
		Engine.Step(2);
		Assert.Equal(1, e.HP);
		Assert.True(atEnemy == null);
		Assert.True(crate == null && atBomb == null);
		Assert.Equal(new Vector3(10, 0, 0), GameObject.Find("bombBlast(Clone)").transform.position);
		Assert.True(atPlayer != null);
		Assert.True(atWall == null);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == "blast(Clone)"));
	}

	[Fact]
	public void ScoreShowsTheScoreAndItsShadowCopiesItJustBelowAndNearer() {
		Play.Level(2);
		GameObject text = Play.At("score", 0.5f, 0.9f, 0);
		text.AddComponent<GUIText>();
		Score score = text.AddComponent<Score>();
		GameObject shadow = new GameObject("shadow");
		GUIText shadowText = shadow.AddComponent<GUIText>();
		shadow.AddComponent<ScoreShadow>().guiCopy = text;
		// The text reads "Score: " plus the score; the shadow copies it each step and sits 0.005
		// lower at z -1.
		Engine.Step();
		Assert.Equal("Score: 0", text.guiText.text);
		score.score = 100;
		Engine.Step();
		Assert.Equal("Score: 100", text.guiText.text);
		Assert.Equal("Score: 100", shadowText.text);
		Assert.Equal(0.895f, shadow.transform.position.y, 4);
		Assert.Equal(-1, shadow.transform.position.z);
	}

	[Fact]
	public void ScrollingAdvancesTheTextureOffsetPerSecondWhileShown() {
		GameObject water = new GameObject("water");
		Renderer renderer = water.AddComponent<Renderer>();
		water.AddComponent<ScrollBehaviour>();
		// 50 steps (1 s) move the offset by 1; while the renderer is hidden it stays where it is.
		Engine.Step(50);
		Assert.Equal(1, renderer.materials[0].GetTextureOffset("_MainTex").x, 3);
		renderer.enabled = false;
		Engine.Step(50);
		Assert.Equal(1, renderer.materials[0].GetTextureOffset("_MainTex").x, 3);
	}

	[Fact]
	public void ParticlesTakeTheirSortingLayer() {
		GameObject sparks = new GameObject("sparks");
		sparks.AddComponent<ParticleSystem>();
		Renderer renderer = sparks.AddComponent<Renderer>();
		sparks.AddComponent<SetParticleSortingLayer>().sortingLayerName = "Foreground";
		Engine.Step();
		Assert.Equal("Foreground", renderer.sortingLayerName);
	}

	[Fact]
	public void SiteLockHandsItsDomainCheckToThePage() {
		// Exactly one page call is made, and it carries the domain check.
		new GameObject("lock").AddComponent<SiteLock>();
		Engine.Step();
		Assert.Contains("document.domain", Assert.Single(Engine.PageCalls));
	}

	[Fact]
	public void SponsorNoteHidesWithItsInfoWhenOkIsPressed() {
		GameObject info = new GameObject("sponsor info");
		info.AddComponent<Renderer>();
		new GameObject("welcome").AddComponent<SponsorWelcome>();
		Engine.Step();
		Assert.Contains(Engine.Gui, c => c.Kind == "Label" && c.Text.StartsWith("Dear Sponsors"));
		Assert.Contains(Engine.Gui, c => c.Kind == "Button" && c.Text == "Ok, got it!");
		// Pressing Ok hides the sponsor info renderer, and from the next step nothing is drawn.
		Play.ClickButton(0);
		Assert.False(info.renderer.enabled);
		Engine.Step();
		Assert.Empty(Engine.Gui);
	}

	[Fact]
	public void FullscreenIsSwitchedOffOnTheNextFrame() {
		new GameObject("overload").AddComponent<OverLoad>();
		// Fullscreen switched on after start is turned off again within one step.
		Screen.fullScreen = true;
		Engine.Step();
		Assert.False(Screen.fullScreen);
	}

	[Fact]
	public void LookAtFacesItsTargetAndKeepsItsRotationWithoutOne() {
		LookAtBehaviour looker = new GameObject("looker").AddComponent<LookAtBehaviour>();
		looker.Target = Play.At("target", 5, 0, 0).transform;
		LookAtBehaviour idle = new GameObject("idle").AddComponent<LookAtBehaviour>();
		idle.transform.rotation = Quaternion.Euler(0, 0, 30);
		// A target 5 units along x gives a y rotation of 90; with no target, the 30 degree z
		// rotation is left untouched.
		Engine.Step();
		Assert.Equal(90, looker.transform.eulerAngles.y, 3);
		Assert.Equal(30, idle.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void LookAtCameraTurnsOnlyAboutTheVerticalAxis() {
		// The sign faces the camera tagged MainCamera rather than the closer split camera;
		// although that camera sits 7 units up, the result has no tilt, only 180 about y.
		Play.At("split camera", 5, 0, 0).AddComponent<Camera>();
		GameObject main = Play.At("camera", 0, 7, -10);
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		LookAtCameraBehaviour sign = Play.At("sign", 0, 0, 0).AddComponent<LookAtCameraBehaviour>();
		Engine.Step();
		Assert.Equal(new Vector3(0, 180, 0), sign.transform.eulerAngles);
	}

	[Fact]
	public void SpinTurnsItsAmountPerSecond() {
		RotateBehaviour spin = new GameObject("spin").AddComponent<RotateBehaviour>();
		spin.RotationAmount = new Vector3(0, 0, 45);
		// 45 degrees a second over 50 steps gives 45.
		Engine.Step(50);
		Assert.Equal(45, spin.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void OrbitsCircleTheOriginClockwiseAndTheirPointCounterclockwise() {
		GameObject moon = Play.At("moon", 10, 0, 0);
		moon.AddComponent<RotatingAround>();
		GameObject star = Play.At("star", 13, 19, 0);
		star.AddComponent<TurnAround>();
		// After one second the moon, at radius 10, has gone 40 degrees clockwise: (10 cos 40, -10
		// sin 40) = (7.660, -6.428). The star circles the point (3, 19) at radius 10, starting at
		// angle 0 and moving 20 degrees counterclockwise to (3 + 9.397, 19 + 3.420).
		Engine.Step(50);
		Assert.Equal(7.660f, moon.transform.position.x, 2);
		Assert.Equal(-6.428f, moon.transform.position.y, 2);
		Assert.Equal(3 + 9.397f, star.transform.position.x, 2);
		Assert.Equal(19 + 3.420f, star.transform.position.y, 2);
	}
}
