using System.Linq;
using UnityEngine;

/// <summary>
/// The build list, laid out in code the way the scene files would lay it out. Clips and textures
/// are blank placeholders.
/// </summary>
public static class Scenes {

	public static void Register() {
		Engine.AddScene(0, "Intro", Intro);
		Engine.AddScene(1, "LevelSelect", LevelSelect);
		for (int scene = 2; scene <= 11; scene++) {
			Engine.AddScene(scene, "Level" + (scene - 1), Level);
		}
	}

	public static AudioClip[] Clips(string name, int count) {
		return Enumerable.Range(0, count).Select(i => new AudioClip(name + i)).ToArray();
	}

	public static GameObject Box(string name, float x, float y, float width, float height) {
		GameObject box = new GameObject(name);
		box.transform.position = new Vector3(x, y, 0);
		box.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return box;
	}

	static void Intro() {
		GameObject mute = new GameObject("MuteController");
		mute.AddComponent<MuteController>();
		mute.AddComponent<IntroSkip>();
		mute.AddComponent<SiteLock>();
	}

	static void LevelSelect() {
		new GameObject("LevelSelect").AddComponent<LevelLockUnlock>();
		for (int n = 1; n <= 10; n++) {
			if (n > 1) {
				new GameObject("Lock" + n).AddComponent<Renderer>();
			}
			new GameObject("Bolum Butonu " + n).AddComponent<ButtonScript>();
		}
	}

	/// <summary>
	/// The hero's body, one unit square, with its three ground checks just below its feet.
	/// </summary>
	public static GameObject HeroBody(float x, float y) {
		GameObject hero = Box("hero", x, y, 1, 1);
		hero.tag = "Player";
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<Animator>();
		hero.AddComponent<AudioSource>();
		foreach ((string name, float dx) in new[] { ("groundCheck", 0f), ("groundCheck2", -0.4f), ("groundCheck3", 0.4f) }) {
			GameObject check = new GameObject(name);
			check.transform.parent = hero.transform;
			check.transform.localPosition = new Vector3(dx, -0.6f, 0);
		}
		return hero;
	}

	public static GameObject Hero(float x, float y) {
		GameObject hero = HeroBody(x, y);
		PlayerControl control = hero.AddComponent<PlayerControl>();
		control.taunts = Clips("taunt", 7);
		control.jumpClips = Clips("jump", 2);
		control.pauseSkin = PauseSkin();
		return hero;
	}

	public static Texture2D PauseSkin() {
		return new Texture2D(512, 512) { name = "pauseSkin" };
	}

	/// <summary>
	/// A ground box on layer Ground, its top at y 0.
	/// </summary>
	public static GameObject Ground(float x, float width) {
		GameObject ground = Box("ground", x, -0.5f, width, 1);
		ground.layer = LayerMask.NameToLayer("Ground");
		ground.tag = "ground";
		return ground;
	}

	static void Level() {
		Hero(0, 0.5f);
		Props();
	}

	/// <summary>
	/// What a level holds beside its hero: ground, milk, baby, music, the page's API and the camera.
	/// </summary>
	public static void Props() {
		Ground(20, 60);
		GameObject sut = Box("Sut", 4, 0.5f, 1, 1);
		sut.collider2D.isTrigger = true;
		sut.AddComponent<Animator>();
		sut.AddComponent<Renderer>();
		GameObject baby = Box("Baby", 8, 0.5f, 1, 1);
		baby.tag = "bebek";
		baby.collider2D.isTrigger = true;
		baby.AddComponent<Animator>();
		GameObject music = new GameObject("LevelMusic1");
		music.AddComponent<AudioSource>();
		LevelMusic levelMusic = music.AddComponent<LevelMusic>();
		levelMusic.musicList = Clips("music", 4);
		levelMusic.birdList = Clips("bird", 3);
		new GameObject("KongAPI").AddComponent<KongregateAPI>();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFollow>();
	}
}
