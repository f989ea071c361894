/*
 * Keeps the camera playerOffset above the player but never lowers it, and leaves in the static
 * speed how fast it rose this frame; GameController's pause event disables it.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	public static float speed = 0;
	public float playerOffset = 2.0f;

	private Transform player;
	private Vector3 position;

	void Start () {
		player = GameObject.Find ("Player").transform;

		// PAUSE
		GameController.OnPause += Pause;
		Pause(GameController.Paused);
	}

	// SOBE COM O PLAYER, NUNCA DESCE
	void Update () {
		position = transform.position;
		speed = 0;

		if (player.position.y + playerOffset > position.y) {
			// With the player at 1.5, the camera at 3 and dt at 1/60, the camera rises 0.5, so
			// speed is 30 units a second.
			speed = (player.position.y + playerOffset - position.y) / Time.deltaTime;
			position.y = player.position.y + playerOffset;
			transform.position = position;
		}
	}

	// PAUSE
	void OnDestroy(){
		GameController.OnPause -= Pause;
	}

	void Pause(bool pause)
	{
		this.enabled = !pause;
	}
}
