/*
 * Runs the player as a four-state machine: ready on a platform, jumping_up after a tap or Space,
 * jumping_down once vertical speed turns negative, and falling after a miss or when the platform
 * gives way. Landing is tested against the target platform's bounds, cut to 75% width, rather than
 * by collisions. A landing attaches the player to that PlatformController, turns gravity off and
 * adds to the score through GameController. Falling ends when the player leaves the bottom of the
 * screen: the object is deactivated and CheckFinalScore is called.
 */
using UnityEngine;
using VALVOTEC;
using UnityEngine.Advertisements;


public class PlayerController : MonoBehaviour {
	// CONTROLE
	[HideInInspector]public PlatformManager platformManager;
	Animator animator;
	
	public float force;
	public AudioClip fallingSound;
	public float gravityScale;
	public float fallingDetection = 8.0f;
	public enum PlayerStatus{
		ready,
		jumping_up,
		jumping_down,
		falling
	}
	public PlayerStatus playerStatus = PlayerStatus.ready;
	
	public Rigidbody2D lRigidbody2D;
	private Vector2 rigidbodyVelocityTemp;
	private AudioSource audioSrc;
	private int jumpCount;
	private GameObject currentPlatform;
	private PlatformController currentPlatformController;
	private Bounds platformBounds;
	private bool startFalling;

	void Awake () {
		// FPS
		Application.targetFrameRate = 60;
		
		// SOUND	
		int soundEnabled = PlayerPrefs.GetInt ("SoundEnabled", 1);
		if (soundEnabled == 0) {
			AudioSource audioSrc = GetComponent <AudioSource> ();
			audioSrc.enabled = false;
		}
	}

	// START
	void Start () {
		// CONTROLE
		lRigidbody2D = rigidbody2D;
		// No gravity while standing, because the platform moves the player directly.
		lRigidbody2D.gravityScale = 0;
		animator = GetComponent <Animator> ();
		audioSrc = audio;
		playerStatus = PlayerStatus.ready;
		
		currentPlatform = platformManager.CurrentPlatform;
		currentPlatformController = platformManager.CurrentPlatformController;
		currentPlatformController.player = gameObject;
		platformBounds = platformManager.platformBounds;
		Vector3 temp = platformBounds.extents;
		// Half-width is cut to 75%, so a landing in the outer eighth of the width on either side
		// counts as a miss.
		temp.x *= 0.75f;
		platformBounds.extents = temp;
		
		// PAUSE
		GameController.OnPause += Pause;
		Pause(GameController.Paused);
	} // START
	
	// PAUSE
	void OnDestroy(){
		GameController.OnPause -= Pause;
	}
	
	void Pause(bool pause)
	{
		if(pause == true)
		{
			this.enabled = false;
		} else
		{
			this.enabled = true;
		}
	} // Pause
	// PAUSE FIM
	
	// UPDATE AND FUNCTIONS
	void Update () {
		// PLAYER STATUS ///////////////////////////////////////////////////////
		if (playerStatus == PlayerStatus.ready) {
			if ((Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) || Input.GetKeyDown (KeyCode.Space)) {
				animator.Play("WoodpeckerJumping");
				if (audioSrc.enabled)
					audioSrc.Play ();
				
				// Pitch rises 0.02 per jump until it passes 2.0; starting from pitch 1, that takes
				// 50 jumps.
				if (audioSrc.pitch < 2.0f)
					audioSrc.pitch += 0.02f;
				
				// RIGIDBODY 2D
				lRigidbody2D.gravityScale = gravityScale; // GRAVIDADE DURANTE PULO
				lRigidbody2D.velocity = new Vector2 (0, 0);
				lRigidbody2D.AddForce (new Vector2 (0, 1) * force);
				
				jumpCount ++;
				// Detaches the player so the platform stops moving it during the jump.
				currentPlatformController.player = null;
				playerStatus = PlayerStatus.jumping_up;
			}

		} else if (playerStatus == PlayerStatus.jumping_up) {
			if(lRigidbody2D.velocity.y < 0){

				// Faz as plataformas subirem
				if(jumpCount > 2)
					platformManager.NewPlatform();

				currentPlatform = platformManager.NextPlatform;
				currentPlatformController = platformManager.CurrentPlatformController;

				playerStatus = PlayerStatus.jumping_down;
			}
		} else if (playerStatus == PlayerStatus.jumping_down) {
			// Checked only once the player drops below the target's top; a miss on x goes straight
			// to falling.
			if(transform.position.y < currentPlatform.transform.position.y + platformBounds.extents.y){
				if(transform.position.x > currentPlatform.transform.position.x - platformBounds.extents.x){
					if(transform.position.x < currentPlatform.transform.position.x + platformBounds.extents.x)
					{
						currentPlatformController.player = gameObject;
						currentPlatformController.playerOffset = transform.position.x - currentPlatform.transform.position.x;

						lRigidbody2D.gravityScale = 0; // SEM GRAVIDADE, ENQUANTO NA PLATAFORMA
						lRigidbody2D.velocity = new Vector2 (0, 0);

						Vector3 temp = transform.position;
						// Snaps the player to the platform top so it does not end up below it.
						temp.y = currentPlatform.transform.position.y + platformBounds.extents.y;
						transform.position = temp;

						GameController.UpdateScore();
						
						playerStatus = PlayerStatus.ready;
					}else{
						playerStatus = PlayerStatus.falling;
					}
				}else{
					playerStatus = PlayerStatus.falling;
				}
			}
		} else if (playerStatus == PlayerStatus.falling) {
			// startFalling makes the trigger and the sound run only once per life.
			if (startFalling == false){
				startFalling = true;
				animator.SetTrigger("isFalling");
				
				if (audioSrc.enabled)
					audioSrc.PlayOneShot(fallingSound, 1);
			}
			
			// MATAR O PLAYER QUANDO ESTIVER FORA DA CAMERA
			if(Camera.main.WorldToScreenPoint(transform.position).y < 0){
				gameObject.SetActive(false);
				GameController.CheckFinalScore();
			}
		}
		// PLAYER STATUS FIM ///////////////////////////////////////////////////
	} // UPDATE
} // PLAYER CONTROLLER
