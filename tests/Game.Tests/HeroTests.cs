/*
 * Exercises the hero's movement by itself. The constructor resets the engine, adds the mute
 * controller and the baby that the hero's scripts look up, lays the ground, places the hero with
 * Scenes.Hero(0, 2) and steps 50 times, one second, so it has landed before each test begins.
 * Tests then hold and release keys and read back the body's velocity, the transform and the clips
 * played.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HeroTests {

	readonly GameObject hero;
	readonly PlayerControl control;

	// A hero dropped onto the ground, with the objects its scripts look up.
	public HeroTests() {
		Engine.Reset();
		new GameObject("MuteController").AddComponent<MuteController>();
		new GameObject("Baby").AddComponent<Animator>();
		Scenes.Ground(0, 40);
		hero = Scenes.Hero(0, 2);
		control = hero.GetComponent<PlayerControl>();
		Engine.Step(50);
	}

	[Fact]
	public void HeroRestsRunsCappedTurnsStopsAndJumps() {
		Rigidbody2D body = hero.GetComponent<Rigidbody2D>();
		// After landing the hero is grounded with its centre at y 0.5, and it must return there
		// after the jump.
		Assert.True(control.grounded);
		Assert.Equal(0.5f, hero.transform.position.y, 2);

		Engine.Hold(KeyCode.RightArrow);
		Engine.Step();
		// The first step with a key held uses moveForcemin plus flipArtisi.
		Assert.Equal(control.moveForcemin + control.flipArtisi, control.moveForce);
		Engine.Step(30);
		float speed = body.velocity.x;
		Engine.Step(10);
		// Clamped to maxSpeed in FixedUpdate, then pushed once by the physics step; never more.
		Assert.Equal(speed, body.velocity.x);
		Assert.Equal(control.maxSpeed + control.moveForcemax * 0.02f, speed, 3);

		// Holding left flips the hero by negating the x of its scale; letting go stops horizontal
		// motion on the very next step.
		Engine.Release(KeyCode.RightArrow);
		Engine.Hold(KeyCode.LeftArrow);
		Engine.Step();
		Assert.False(control.facingRight);
		Assert.Equal(-1, hero.transform.localScale.x);
		Engine.Release(KeyCode.LeftArrow);
		Engine.Step();
		Assert.Equal(0, body.velocity.x);

		// Space plays taunt3, and the highest upward speed over the next 15 steps is 22.5.
		Engine.Hold(KeyCode.Space);
		Engine.Step();
		Assert.Equal("taunt3", Engine.Clips.Last().name);
		float top = 0;
		for (int i = 0; i < 15; i++) {
			Engine.Step();
			top = System.Math.Max(top, body.velocity.y);
		}
		Assert.Equal(22.5f, top, 1);
		Engine.Release(KeyCode.Space);
		Engine.Step(150);
		Assert.True(control.grounded);
		Assert.Equal(0.5f, hero.transform.position.y, 2);
	}

	/// <summary>
	/// A spring box tagged ziplatici beside the hero throws it up at 28, or at 42, one and a half
	/// times as hard, when jump was already held.
	/// </summary>
	[Theory]
	[InlineData(false, 28f)]
	[InlineData(true, 42f)]
	public void SpringThrowsTheHeroUpHarderWithJumpHeld(bool jumpHeld, float speed) {
		if (jumpHeld) {
			Engine.Hold(KeyCode.Space);
			Engine.Step();
		}
		Scenes.Box("spring", 1, 0.5f, 1, 1).tag = "ziplatici";
		Engine.Step();
		Assert.Equal(speed, hero.GetComponent<Rigidbody2D>().velocity.y);
		Assert.Equal("jump1", Engine.Clips.Last().name);
	}

	[Fact]
	public void MovingPlatformCarriesTheHeroUntilItLeaves() {
		// A trigger tagged movingPlat makes the hero its child, so moving the platform 0.5 to the
		// right carries the hero along at once; once the hero is outside, the next step clears the
		// parent.
		GameObject platform = Scenes.Box("platform", 0, 0.5f, 2, 1);
		platform.tag = "movingPlat";
		platform.collider2D.isTrigger = true;
		Engine.Step();
		Assert.Equal(platform.transform, hero.transform.parent);
		platform.transform.position = new Vector3(0.5f, 0.5f, 0);
		Assert.Equal(0.5f, hero.transform.position.x, 3);
		hero.transform.position = new Vector3(10, 0.5f, 0);
		Engine.Step();
		Assert.Null(hero.transform.parent);
	}
}
