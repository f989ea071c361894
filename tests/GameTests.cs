/*
 * Game-scene tests. Each begins with no prefs and plays through Play.Jump, which stops every
 * platform and moves the next one dx units from the bird. They check scoring, falling, the camera,
 * platform recycling and the blinking that ends a ride.
 */
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void FirstGameWaitsOnTheHelpScreenThatEscapeLeaves()
	{
		Play.Begin();
		Play.Run("load Game", "look");
		GameObject help = GameObject.Find("StartScreen(Clone)");
		Assert.True(GameController.Paused);
		Assert.Same(Camera.main.transform, help.transform.parent);
		Play.Run("escape", "look");
		Assert.Equal("Menu", Application.loadedLevelName);
		Play.Run("load Game", "look", "space");
		Assert.False(GameController.Paused);
		Assert.Null(GameObject.Find("StartScreen(Clone)"));
	}

	[Fact]
	public void LandingScoresAndTheBirdRidesThePlatformAsTheCameraFollows()
	{
		Play.Game();
		// An offset of 0.7 still lands, while 0.8 either way falls in the next test.
		Play.Jump(0.7f);
		Assert.Equal(1, GameController.score);
		Assert.Equal("1", Play.Find<TextMesh>("ScoreGUI").text);
		Transform bird = GameObject.Find("Player").transform;
		Assert.True(Camera.main.transform.position.y > bird.position.y + 2);
		float x = bird.position.x;
		Play.Find<PlatformManager>("PlatformManager").CurrentPlatformController.hVelocity = 1;
		Play.Run("wait 0.5");
		// With hVelocity 1 for 0.5 s the bird should end about 0.5 further, to one decimal, so it
		// moves with its platform.
		Assert.Equal(x + 0.5f, bird.position.x, 1);
	}

	[Fact]
	public void AJumpBesideThePlatformFallsAndEndsTheGame()
	{
		foreach (float dx in new[] { 0.8f, -0.8f }) {
			Play.Game();
			Play.Jump(dx);
			Play.Until(() => GameController.Paused);
			Assert.Null(GameObject.Find("Player"));
			Assert.Equal(0, GameController.score);
		}
	}

	[Fact]
	public void FromTheThirdJumpTheLowestPlatformGoesToTheTop()
	{
		Play.Game();
		var platforms = Play.Find<PlatformManager>("PlatformManager").listPlatforms;
		float top = platforms.Max(p => p.transform.position.y);
		Play.Jump(0);
		Play.Jump(0);
		Assert.Equal(top, platforms.Max(p => p.transform.position.y));
		Play.Jump(0);
		// The first two landings leave the top unchanged, and the third raises it by 2.5, to three
		// decimals.
		Assert.Equal(top + 2.5f, platforms.Max(p => p.transform.position.y), 3);
		Assert.Equal(3, GameController.score);
	}

	[Fact]
	public void ACarryingPlatformBlinksSlowlyThenFastThenDropsTheBird()
	{
		Play.Game();
		Renderer sprite = Play.Find<PlatformManager>("PlatformManager").CurrentPlatform.GetComponentInChildren<Renderer>();
		// Counts colour changes over seconds*60 "wait 0" steps, to match a Time.deltaTime of 1/60.
		// For example, 2.5 s gives 150 steps.
		System.Func<float, int> blinks = seconds => Enumerable.Range(0, (int)(seconds * 60)).Count(i => {
			Color was = sprite.material.color;
			Play.Run("wait 0");
			return sprite.material.color != was;
		});
		Assert.Equal(0, blinks(2.5f));
		Play.Run("wait 0.5");
		// From 3 s to 5 s there should be 5 to 8 changes, and from 6 s to 8 s there should be 14
		// to 20, so the blinking speeds up while the bird stays ready.
		Assert.InRange(blinks(2), 5, 8);
		Play.Run("wait 1");
		Assert.InRange(blinks(2), 14, 20);
		Assert.Equal(PlayerController.PlayerStatus.ready, Play.Find<PlayerController>("Player").playerStatus);
		Play.Until(() => GameController.Paused);
		Assert.Null(GameObject.Find("Player"));
	}
}
