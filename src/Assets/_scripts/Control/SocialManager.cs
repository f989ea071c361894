/*
 * Reports a score to the leaderboard only when the local user is signed in, ignoring the result.
 */
using UnityEngine;

public class SocialManager {
	public static readonly string GOOGLE_PLAY_ID = "YOUR_GOOGLE_PLAY_ID";
	private static readonly string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

	public static void SetFinalScore(int score)
	{
		if(Social.localUser.authenticated == true)
			Social.ReportScore(score, LEADERBOARD_ID, success => {});
	}
}
