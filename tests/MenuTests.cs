/*
 * Menu and splash tests. They cover the start from Program.Start, the menu's visit counter, the
 * four-corner prefs reset, the menu bird, and the sound button, whose off state must last across
 * reloads and silence the game.
 */
using System.IO;
using System.Linq;
using GoogleMobileAds.Common;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashFadesThenSetsTheAdsUpAndLoadsTheMenu()
	{
		PlayerPrefs.DeleteAll();
		// Cleared so that a banner left by an earlier test cannot pass the null check.
		AdClient.banner = null;
		Program.Start();
		Assert.True(PlayGamesPlatform.activated);
		Play.Run("wait 3.4");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Null(AdClient.banner);
		// The menu arrives between 3.4 s and 3.6 s, and only then is there a loaded, visible
		// banner.
		Play.Run("wait 0.2");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(AdClient.banner.loaded && AdClient.banner.visible);
	}

	[Fact]
	public void MenuCountsVisitsAndFourCornerTouchesDeleteEveryPref()
	{
		Play.Begin();
		GameController.score = 7;
		Play.Run("load Menu", "look");
		Assert.Equal(0, GameController.score);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
		// Begin already reached the menu once, so this load is the second visit.
		Assert.Equal(2, PlayerPrefs.GetInt("CountHome"));
		// The screen is 480 by 800 with 0,0 at the bottom left. Three corners and then the centre
		// keep the prefs, while the fourth corner, top left at 10,790, clears them, and the empty
		// file shows the clear was saved.
		Play.Run("touch 10 10 470 10 470 790 240 400");
		Assert.Equal(2, PlayerPrefs.GetInt("CountHome"));
		Play.Run("touch 10 10 470 10 470 790 10 790");
		Assert.False(PlayerPrefs.HasKey("CountHome"));
		Assert.Empty(File.ReadAllLines("PlayerPrefs.txt"));
		PlayerPrefs.SetInt("CountHome", 3);
		Play.Run("escape");
		// On quit, Application.Frame sends OnApplicationQuit and calls PlayerPrefs.Save, so the
		// value set by hand reaches the file.
		Assert.True(Application.quit);
		Assert.Contains("CountHome=3", File.ReadAllLines("PlayerPrefs.txt"));
	}

	[Fact]
	public void MenuBirdJumpsAndIsReadyAgainOnThePlatform()
	{
		Play.Begin();
		PlayerFakeMenu bird = Play.Find<PlayerFakeMenu>("Player");
		Play.Run("space");
		Assert.Equal("WoodpeckerJumping", bird.GetComponent<Animator>().state);
		Assert.Equal(1.02f, bird.audio.pitch, 3);
		Assert.Equal(0.99f, bird.transform.localScale.y, 3);
		Assert.Equal(PlayerFakeMenu.PlayerStatus.jumping_up, bird.playerStatus);
		Play.Run("wait 2");
		Assert.Equal(PlayerFakeMenu.PlayerStatus.ready, bird.playerStatus);
		bird.audio.pitch = 2;
		Play.Run("space");
		// The second jump must leave a hand-set pitch of 2 as it is, while the squash to 0.99
		// happens again.
		Assert.Equal(2, bird.audio.pitch);
		Assert.Equal(0.99f, bird.transform.localScale.y, 3);
	}

	[Fact]
	public void SoundButtonTogglesTheMusicTheBirdAndItsSprite()
	{
		Play.Begin();
		SoundButton button = Play.Find<SoundButton>("SoundButton");
		Assert.True(button.audio.isPlaying);
		// The point 416,736 lies near the top right of the 480 by 800 screen.
		Play.Run("touch 416 736");
		Assert.False(button.audio.isPlaying);
		Assert.True(button.playerAudioSrc.mute);
		Assert.Equal("sound_off", button.spriteRenderer.sprite.name);
		Play.Run("load Menu", "look");
		button = Play.Find<SoundButton>("SoundButton");
		Assert.Equal("sound_off", button.spriteRenderer.sprite.name);
		Assert.True(button.playerAudioSrc.mute);
		Play.Run("touch 416 736");
		Assert.True(button.audio.isPlaying);
		Assert.False(button.playerAudioSrc.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundEnabled"));
	}

	[Fact]
	public void NothingIsHeardWithTheSoundOff()
	{
		Play.Begin();
		Play.Run("load Game", "look", "space");
		Play.Jump(0);
		// With the sound on, the expected clips are the waterfall, the jump, the cheer and the
		// score, in that order.
		Assert.Equal(new[] { "waterfall", "jump", "cheer", "score" }, Play.Heard());
		Play.Run("load Menu", "touch 416 736", "load Menu", "look", "space");
		Assert.Empty(Play.Heard());
		Play.Run("load Game", "look", "space");
		Play.Jump(0);
		Assert.Equal(1, GameController.score);
		Assert.Empty(Play.Heard());
	}
}
