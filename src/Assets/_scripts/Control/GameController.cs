/*
 * Holds the static state of a round: score and best scores, pause and score events sent through
 * static delegates, and when ads appear. Start either shows the help screen, when FirstTime is
 * set, or starts play at once. Update then checks Paused with the startPause and endPause flags
 * and spawns the start or end menu once, under the camera. PlayerController calls UpdateScore on
 * each landing and CheckFinalScore when the player dies, which sets up the end screen for the next
 * frame.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	private static readonly bool FREE_ADS = false;

	public delegate void PauseAction(bool paused);
	public static PauseAction OnPause;

	// ADS
	private static AdMobController banner = new AdMobController();

	/// <summary>
	/// Random.Range with ints leaves out the upper bound, so this is 10 to 14; ShowInterstitial
	/// shows an ad once the counter drops below zero, on the 11th to 15th call.
	/// </summary>
	private static int iBannerCounter = Random.Range (10, 15);

	public GameObject startScreen;
	public GameObject endScreen;

	public static int score = 0;
	public static int bestScore = 0;
	public static int bestScoreThisTime = 0;
	public static int motivationScore = 25;

	public enum typeScore
	{
		highScore = 0,
		motivationScore = 1
	}
	public delegate void ScoreAction(typeScore ts);
	public static ScoreAction OnScore;

	private static bool _paused = false;
	public static bool Paused{
		get{
			return _paused;
		}
		// Setting Paused tells OnPause subscribers; PlatformController and PlayerController use it
		// to turn their Update on or off.
		set{
			_paused = value;
			if(OnPause != null)
				OnPause(_paused);
		}
	}
	private static bool startPause;
	private static bool endPause;
	private static TextMesh scoreGUI = null;
	private static AudioSource audioSrc;
	private static Transform camTransform;
	private static bool isAdsHidden = false;

	void Awake()
	{
		bestScore = PlayerPrefs.GetInt("BestScore");

		// SOUND
		int soundEnabled = PlayerPrefs.GetInt ("SoundEnabled", 1);
		if (soundEnabled == 0) {
			AudioSource audioSrc = GetComponent <AudioSource> ();
			audioSrc.enabled = false;
		}
	}

	void Start () {
		int firstTime = PlayerPrefs.GetInt ("FirstTime");

		// HELP
		if (firstTime == 1) {
			// Help screen path: startPause makes the next Update spawn startScreen once, and
			// clearing FirstTime means the next Start skips it.
			startPause = true;
			endPause = false;
			Paused = true;

			PlayerPrefs.SetInt("FirstTime", 0);
		} else {
			score = 0;
			Paused = false;
			startPause = false;

			HideAds();
		}

		// INT
		audioSrc = audio;

		// GUI SCORE
		scoreGUI = GameObject.Find ("ScoreGUI").GetComponent <TextMesh> ();

		// CAM TRANSFORM
		camTransform = Camera.main.transform;
	}

	void Update () {
		// PAUSE
		if (Paused) {
			if (startPause) {
				startPause = false;

				Vector3 position = Camera.main.transform.position;
				position.z = -5;
				GameObject menu = (GameObject)Instantiate (startScreen, position, Quaternion.identity);
				menu.transform.parent = camTransform;
			} else if (endPause) {
				ShowInterstitial();
				ShowAds();
				endPause = false;

				Vector3 position = Camera.main.transform.position;
				position.z = -5;

				GameObject menu = (GameObject)Instantiate (endScreen, position, Quaternion.identity);
				menu.transform.parent = camTransform;
			}
		} else {
			// HideAds runs on every unpaused frame, but isAdsHidden makes it call the banner only
			// on the first of them.
			HideAds();
		}
	}

	void OnDestroy()
	{
		// Writes the backing field directly, so OnPause subscribers are not told.
		_paused = false;
	}

	// SAVE (QUIT)
	void OnApplicationQuit()
	{
		PlayerPrefs.Save ();

		AdsDisable();
	}

	// ADS
	public static void AdsConfig()
	{
		if(!FREE_ADS)
			banner.Initialize ();

	}

	public static void AdsDisable(){
		if(!FREE_ADS)
			banner.Destroy ();
	}

	public static void ShowAds(){
		if (!FREE_ADS && isAdsHidden) {
			isAdsHidden = false;
			banner.ShowBanner ();
		}
	}

	public static void ShowInterstitial(){
		if(!FREE_ADS){
			iBannerCounter --;
			if(iBannerCounter < 0)
			{
				iBannerCounter = Random.Range(5, 10);
				banner.ShowInterstitial ();
				banner.RequestInterstitial ();
			}
		}
	}

	public static void HideAds(){
		if (!FREE_ADS && !isAdsHidden) {
			isAdsHidden = true;
			banner.HideBanner ();
		}
	}
	// ADS fim	

	//GAME FUNCTION
	public static void UpdateScore()
	{
		score ++;
		scoreGUI.text = score.ToString ();

		// Exact equality fires each event once, on the first point past a record; e.g. with
		// bestScore 10 and bestScoreThisTime 7, score 8 raises motivationScore and score 11 raises
		// highScore.
		if (score == bestScore + 1) {
			if(OnScore != null)
				OnScore(typeScore.highScore);
		} else if (score == bestScoreThisTime + 1) {
			if(OnScore != null)
				OnScore(typeScore.motivationScore);
		}

		if (audioSrc.enabled)
			audioSrc.Play ();

		if(Social.localUser.authenticated == true){
			if(score == 5)
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100, success => {});
			else if(score == 10)
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_10", 100, success => {});
			else if(score == 50)
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_50", 100, success => {});
			else if(score == 100)
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_100", 100, success => {});
			else if(score == 500)
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_500", 100, success => {});
		}
	}

	public static void CheckFinalScore()
	{
		// With the counter at 0, the next ShowInterstitial takes it to -1 and shows an
		// interstitial.
		if (score > 30)
			iBannerCounter = 0;
		
		// BEST SCORE
		if (score > bestScore) {
			bestScore = score;
			PlayerPrefs.SetInt ("BestScore", bestScore);
		}

		if (score > bestScoreThisTime) {
			bestScoreThisTime = score;
		}

		SocialManager.SetFinalScore (score);

		// Paused stops the player and platforms, and endPause makes the next Update show ads and
		// the end screen.
		Paused = true;
		endPause = true;
	}
} // END GAME_CONTROLLER
