using UnityEngine;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameFlowTests {

	public GameFlowTests() {
		Engine.Reset();
	}

	[Fact]
	public void IntroLoadsLevelSelectAfterTwoSeconds() {
		Engine.AddScene(0, "Intro", () => new GameObject("Intro").AddComponent<IntroSkip>());
		Engine.AddScene(1, "LevelSelect", () => { });
		Application.LoadLevel(0);
		Engine.Step(100);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Step();
		Assert.Equal(1, Application.loadedLevel);
	}
}
