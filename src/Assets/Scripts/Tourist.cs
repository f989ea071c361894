/*
 * Slides a tourist in from the bottom-left corner of the camera view whenever GameController
 * raises OnScore while the object is enabled. ShowTourist moves it right by leftDistance, and
 * iTween's oncomplete then chains to HideTourist, which shakes it for showTime, and then to
 * DestroyTourist. The isRunning flag shared by these steps stops a new score from restarting the
 * sequence mid-way. A high-score sequence ends by deactivating the object, which through OnDisable
 * also unsubscribes it from further scores.
 */
using UnityEngine;

public class Tourist : MonoBehaviour 
{
	public float leftDistance = 3.8f;
	public float timeToShowHide = 0.25f;

	public float showTime = 5f;
	public Vector3 shakeAmount = new Vector3(0.1f, 0.1f, 0f);
	
	private AudioSource highScoreAudio;
	private bool isRunning = false;
	private bool isHighScore = false;
	
	void Awake()
	{
		int soundEnabled = PlayerPrefs.GetInt("SoundEnabled", 1);
		
		if(soundEnabled == 1)
		{
			// Stays null when sound is disabled, so ShowTourist then plays nothing; otherwise the
			// first AudioSource on the object is used.
			highScoreAudio = GetComponents<AudioSource>()[0];
		}
	}
	
	void Start()
	{
		Vector3 pos = this.transform.position;
		pos.x = Camera.main.ViewportToWorldPoint(new Vector3(0f, 0f, 0f)).x;
		transform.position = pos;
	}
	
	void OnEnable()
	{
		GameController.OnScore += ShowTourist;
	}

	void OnDisable()
	{
		GameController.OnScore -= ShowTourist;
	}
	
	void ShowTourist(GameController.typeScore ts)
	{
		if(isRunning == true)
			return;
		
		isRunning = true;
		
		// Set position
		Vector3 pos = this.transform.position;
		pos.x = Camera.main.ViewportToWorldPoint(new Vector3(0f, 0f, 0f)).x;
		pos.y = Camera.main.ViewportToWorldPoint(new Vector3(0f, 0f, 0f)).y;
		transform.position = pos;
		
		if(highScoreAudio)
		{
			switch(ts)
			{
			case GameController.typeScore.highScore:
				highScoreAudio.pitch = 1.2f;
				highScoreAudio.volume = 0.75f;
				highScoreAudio.Play();
				isHighScore = true;
				break;
			case GameController.typeScore.motivationScore:
				highScoreAudio.pitch = 1f;
				highScoreAudio.volume = 0.5f;
				highScoreAudio.Play();
				break;
			}
		}
			
		// Animacion de exhibicion en pantalla
		iTween.MoveTo(gameObject, iTween.Hash("x", this.transform.position.x + leftDistance, "time", timeToShowHide,
		                                      "oncomplete", "HideTourist", "oncompletetarget", gameObject));
	}
	
	void HideTourist()
	{
		iTween.ShakePosition(gameObject, iTween.Hash("amount", shakeAmount, "time", showTime, 
		                                             "oncomplete", "DestroyTourist", "oncompletetarget", gameObject));
	}
	
	void DestroyTourist()
	{
		isRunning = false;
		
		//destroy tourist
		if(isHighScore == true)
			gameObject.SetActive(false);
	}
}
