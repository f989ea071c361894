/*
 * Moves one platform back and forth between two borders, carries the player while attached, and
 * counts how far it has travelled since the player landed. Past a third of maxDistToLive it blinks
 * slowly, past two thirds it blinks fast, and past the full amount it switches a standing player
 * to falling with gravity. It turns itself off while GameController is paused, and PlatformManager
 * calls Restart when it recycles the platform.
 */
using UnityEngine;

public class PlatformController : MonoBehaviour {
	[HideInInspector]public GameObject player;
	public float playerOffset;
	public float hVelocity;
	
	private float leftBorder;
	private float rightBorder;
	private bool startDestroy;

	public float maxDistToLive = 2.0f;
	private float distToLive;
	public float blinkTimeSlow = 0.3f;
	public float blinkTimeFast = 0.1f;
	private float blink;
	
	Color blinkON = new Color (1, 1, 1, 1);
	Color blinkOFF = new Color (1, 1, 1, 0.5f);
	
	private Renderer spriteRenderer;

	// CONTROLES
	private PlayerController pc;
	private Rigidbody2D pcRigidbody2D;

	// VARIAVEIS
	private float desloc;
	Vector3 currentPos ;
	Vector3 playerPos ;
	// VARIAVEIS FIM
	
	void Start () {
		pc = GameObject.Find ("Player").GetComponent <PlayerController>();
		pcRigidbody2D = GameObject.Find ("Player").GetComponent <Rigidbody2D>();
		
		leftBorder = Camera.main.ViewportToWorldPoint( new Vector3(0,0, 0) ).x;
		// This is 0.7 times the viewport edge; with a camera centred on x = 0, an edge at -5 gives
		// -3.5, pulling the border in toward the middle, and the right edge works the same way.
		leftBorder = leftBorder - (leftBorder *0.3f);
		
		rightBorder = Camera.main.ViewportToWorldPoint( new Vector3(1,0, 0) ).x;
		rightBorder = rightBorder - (rightBorder *0.3f);
		
		spriteRenderer = gameObject.GetComponentInChildren<Renderer> ();
		Restart ();
		
		// PAUSE
		GameController.OnPause += Pause;
		Pause(GameController.Paused);
	} // START
	
	void Update () {
		// MOVE
		currentPos = transform.position;
		
		// DESLOC
		desloc = hVelocity * Time.deltaTime;
		// If the next step would reach a border, the direction flips and the step is worked out
		// again, so this frame moves away from that border.
		if (currentPos.x + desloc >= rightBorder) {
			hVelocity = -hVelocity;
			desloc = hVelocity * Time.deltaTime;
		}
		else if (currentPos.x + desloc <= leftBorder){
			hVelocity = -hVelocity;
			desloc = hVelocity * Time.deltaTime;
		}
		// DESLOC FIM
		
		// atualiza
		currentPos.x += desloc;
		transform.position = currentPos;
		
		// PLAYER
		if(player!=null){
			playerPos = player.transform.position;
			playerPos.x = currentPos.x + playerOffset;
			player.transform.position = playerPos;

			// correcao de posicao
			if(player.transform.position.x > rightBorder){
				// Clamps the attached player to the border and stores the new offset, so later
				// frames keep the player there relative to the platform.
				playerOffset = rightBorder - currentPos.x;
				playerPos.x = currentPos.x + playerOffset;
				player.transform.position = playerPos;
			}
			else if(player.transform.position.x < leftBorder){
				playerOffset = leftBorder - currentPos.x;
				playerPos.x = currentPos.x + playerOffset;
				player.transform.position = playerPos;
			}
			// correcao de posicao fim

			// PEGAR AS PEDRAS
			if(!startDestroy){
				// The first frame with a player attached starts the lifetime count at zero.
				distToLive = 0;
				startDestroy = true;
			}
		}
		// PLAYER FIM
		
		// DESTRUIR
		if (startDestroy) {
			if(!GameController.Paused)
				distToLive += Mathf.Abs (desloc / (rightBorder - leftBorder));
			blink += Time.deltaTime;
			
			if (distToLive > maxDistToLive) {
				
				if(player!=null){
					// QUEDA
					if(pc.playerStatus == PlayerController.PlayerStatus.ready){
						pc.playerStatus = PlayerController.PlayerStatus.falling;
						
						// RIGIDBODY 2D
						pcRigidbody2D.gravityScale = 6f;
					}
				}
				
				// Clearing startDestroy stops the count; the next frame with a player still
				// attached starts a new one.
				startDestroy = false;
			} else if (distToLive > maxDistToLive*0.66f) {
				if (blink > blinkTimeFast) {
					blink = 0.0f;
					if (spriteRenderer.material.color == blinkON) {
						spriteRenderer.material.color = blinkOFF;
					} else {
						spriteRenderer.material.color = blinkON;
					}
				}
			} else if (distToLive > maxDistToLive*0.33f) {
				if (blink > blinkTimeSlow) {
					blink = 0.0f;
					if (spriteRenderer.material.color == blinkON) {
						spriteRenderer.material.color = blinkOFF;
					} else {
						spriteRenderer.material.color = blinkON;
					}
				}
			}
		}
		// DESTRUIR FIM
	} // UPDATE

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

	public void Restart()
	{
		startDestroy = false;
		blink = 0.0f;
		player = null;
		if (spriteRenderer != null) {
			spriteRenderer.material.color = blinkON;
		}
	} // RESTART

}
