/*
 * A menu copy of the player's jump: a tap or Space plays the jump animation and sound, clears
 * velocity and pushes upward. Landing is detected by touching an object tagged Platform, not by a
 * bounds check.
 */
using UnityEngine;


public class PlayerFakeMenu : MonoBehaviour {
	Animator animator;
	public float gravityScale;
	public float force;
	public enum PlayerStatus{
		ready,
		jumping_up,
		jumping_down,
		falling
	}
	public PlayerStatus playerStatus = PlayerStatus.ready;

	private AudioSource audioSrc;

	// FPS
	void Awake () {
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
		animator = GetComponent <Animator> ();
		audioSrc = audio;
		playerStatus = PlayerStatus.ready;
	}
	
	// UPDATE
	void Update () {
		if (playerStatus == PlayerStatus.ready) {
			if ((Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) || Input.GetKeyDown (KeyCode.Space)) {
				animator.Play("WoodpeckerJumping");
				if (audioSrc.enabled)
					audioSrc.Play ();
				
				if (audioSrc.pitch < 2.0f) {
					audioSrc.pitch += 0.02f;
					// While pitch is below 2.0, each jump also shrinks the object by 0.01 on every
					// axis.
					transform.localScale -= Vector3.one * 0.01f;
				}
				
				rigidbody2D.gravityScale = gravityScale;
				rigidbody2D.velocity = new Vector2 (0, 0);
				rigidbody2D.AddForce (new Vector2 (0, 1) * force);

				playerStatus = PlayerStatus.jumping_up;
			}
		} else if (playerStatus == PlayerStatus.jumping_up) {
			if(rigidbody2D.velocity.y < 0){
				playerStatus = PlayerStatus.jumping_down;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D coll){
		// Any contact with a platform returns the player to ready, even while it is still rising.
		if (coll.collider.tag == "Platform") {
			playerStatus = PlayerStatus.ready;
		}
	}
} // END FAKE MENU PLAYER
