/*
 * Scenery tests. They cover pausing the game's moving parts, the tourist that cheers a new best,
 * the waterfall's shading and scrolling, and the shared rock texture, across the Game and Menu
 * scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests
{
	[Fact]
	public void PauseStopsAndRestartsTheBirdThePlatformsTheWaterfallAndTheCamera()
	{
		Play.Game();
		Behaviour[] paused = {
			Play.Find<PlayerController>("Player"), Play.Find<Waterfall>("Waterfall"), Play.Find<AudioSource>("Waterfall"),
			Play.Find<CameraController>("Main Camera"), Play.Find<PlatformManager>("PlatformManager").CurrentPlatformController };
		// Setting Paused must disable all five behaviours, and clearing it must enable them again.
		GameController.Paused = true;
		Assert.DoesNotContain(paused, b => b.enabled);
		GameController.Paused = false;
		Assert.All(paused, b => Assert.True(b.enabled));
	}

	[Fact]
	public void ANewBestBringsTheTouristWithTheCheerAndThenItIsGone()
	{
		Play.Game();
		GameObject tourist = GameObject.Find("Tourist");
		AudioSource cheer = tourist.GetComponent<AudioSource>();
		Play.Jump(0);
		Assert.Equal(1.2f, cheer.pitch);
		Assert.Equal(0.75f, cheer.volume);
		Assert.InRange(tourist.transform.position.x, 0.7f, 0.9f);
		Play.Run("wait 4.5");
		Assert.True(tourist.activeSelf);
		Play.Run("wait 0.5");
		Assert.False(tourist.activeSelf);
		// The tourist should be hidden by 5 s and back near 0.8, where it stood.
		Assert.InRange(tourist.transform.position.x, 0.79f, 0.81f);
	}

	[Fact]
	public void PassingThisRunsBestCheersSofterAndAScoreWhileTheTouristRunsIsIgnored()
	{
		Play.Begin();
		// An all-time best of 5 means a score of 1 beats only this run's best, which Begin set to
		// 0. That cheer is expected at pitch 1 and volume 0.5, rather than 1.2 and 0.75.
		PlayerPrefs.SetInt("BestScore", 5);
		Play.Run("load Game", "look", "space");
		AudioSource cheer = Play.Find<AudioSource>("Tourist");
		Play.Jump(0);
		Assert.Equal(1, cheer.pitch);
		Assert.Equal(0.5f, cheer.volume);
		// Volume 0 shows whether the cheer is set again. A score of 2 while the tourist is out
		// must leave it at 0, and after 4 s a score of 3 cheers at 0.5.
		cheer.volume = 0;
		GameController.bestScoreThisTime = 1;
		Play.Jump(0);
		Assert.Equal(0, cheer.volume);
		Play.Run("wait 4");
		GameController.bestScoreThisTime = 2;
		Play.Jump(0);
		Assert.Equal(0.5f, cheer.volume);
	}

	[Fact]
	public void WaterfallShadesItsRocksScrollsAndIsHeardInTheGameOnly()
	{
		Play.Game();
		Renderer fall = Play.Find<Renderer>("Waterfall"), rock = Play.Find<Renderer>("LeftRock");
		Assert.InRange(fall.material.color.r, 0.6f, 1);
		Assert.Equal(fall.material.color, rock.material.color);
		Assert.Equal(fall.material.color, Play.Find<Renderer>("RightRock").material.color);
		Play.Jump(0);
		Assert.InRange(fall.material.mainTextureOffset.y, 0, 2);
		Assert.NotEqual(0, fall.material.mainTextureOffset.y);
		Assert.InRange(rock.material.mainTextureOffset.y, 0.9f, 1);
		Assert.Contains("waterfall", Play.Heard());
		Play.Run("load Menu", "look");
		// Play.Find throws if there is no Waterfall object, so the menu has one but without an
		// AudioSource.
		Assert.Null(Play.Find<AudioSource>("Waterfall"));
	}

	[Fact]
	public void BothRocksShowOneTextureOfTheList()
	{
		Play.Begin();
		Texture rock = Play.Find<Renderer>("LeftRock").material.mainTexture;
		Assert.Same(rock, Play.Find<Renderer>("RightRock").material.mainTexture);
		Assert.Contains(rock, Play.Find<RocksRandomSelector>("Waterfall").textures);
	}
}
