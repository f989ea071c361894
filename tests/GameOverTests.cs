/*
 * Game-over tests. Each starts a fresh game through Play and ends it with Play.GameOver, which
 * jumps two units off the next platform and runs frames until the game pauses. They check the
 * saved best, the end screen and banner, interstitial pacing, the sliding panel and the Social
 * reports.
 */
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

public class GameOverTests
{
	[Fact]
	public void GameOverKeepsTheBestAndShowsTheEndScreenAndBannerThenRetryPlaysAtOnce()
	{
		Play.Game();
		Play.Jump(0);
		Play.GameOver();
		Assert.Equal(1, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal(1, GameController.bestScoreThisTime);
		Assert.Same(Camera.main.transform, GameObject.Find("EndScreen(Clone)").transform.parent);
		Assert.True(AdClient.banner.visible);
		// Retry is a Game load with no space press, and the asserts expect no help screen, no
		// pause and a score of 0 at once.
		Play.Run("load Game", "look");
		Assert.Null(GameObject.Find("StartScreen(Clone)"));
		Assert.False(GameController.Paused);
		Assert.Equal(0, GameController.score);
		Assert.False(AdClient.banner.visible);
		// Dying at 0 must leave both bests at 1.
		Play.GameOver();
		Assert.Equal(1, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal(1, GameController.bestScoreThisTime);
	}

	[Fact]
	public void AnInterstitialEverySixToTenGameOversAndAtOnceAfterThirty()
	{
		Play.Game();
		for (int round = 0; round < 2; round++) {
			int shown = AdClient.interstitialsShown, games = 0;
			// The cap of 16 games stops a missing interstitial from looping forever, and InRange
			// then fails.
			while (AdClient.interstitialsShown == shown && games < 16) {
				Play.GameOver();
				Play.Run("load Game", "look");
				games++;
			}
			Assert.InRange(games, round == 0 ? 1 : 6, round == 0 ? 15 : 10);
		}
		GameController.score = 30;
		Play.Jump(0);
		int before = AdClient.interstitialsShown;
		Play.GameOver();
		Assert.Equal(before + 1, AdClient.interstitialsShown);
	}

	[Fact]
	public void EndScreenPanelSlidesInFromTheRight()
	{
		Play.Game();
		Play.Jump(2);
		Play.Until(() => GameObject.Find("GameOver") != null);
		Transform panel = GameObject.Find("GameOver").transform;
		// With precision 2, x is compared to two decimal places, so the panel is still at 8 after
		// 0.4 s and at 0 after 1.1 s.
		Assert.Equal(8, panel.position.x, 2);
		Play.Run("wait 0.4");
		Assert.Equal(8, panel.position.x, 2);
		Play.Run("wait 0.7");
		Assert.Equal(0, panel.position.x, 2);
	}

	[Fact]
	public void SignedInScoresReportTheirAchievementsAndGameOverTheLeaderboard()
	{
		Play.Game();
		Social.reported.Clear();
		GameController.score = 4;
		Play.Jump(0);
		Assert.Empty(Social.reported);
		Social.localUser.authenticated = true;
		GameController.score = 9;
		Play.Jump(0);
		Play.GameOver();
		// ReportProgress writes "id progress" and ReportScore writes "board score". These are an
		// achievement at 100 and a score of 10 on the board, in that order, and the unsigned jump
		// to 5 added nothing.
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_10 100", "YOUR_LEADERBOARD_ID 10" }, Social.reported);
	}
}
