using UnityEngine;

public class Waterfall : MonoBehaviour 
{
	public bool isMenu = false;
	
	public Renderer leftRockRenderer;
	public Renderer rightRockRenderer;
	
	public float velocity = 0f;
	public float offset = 0f;
	public float offsetRocks = 0f;
	public float darkRange = 0f;
	
	//offset values, start on 0
	private float count = 0f;
	private Vector2 offsetAux = new Vector2(0f, 0f);
	private Vector2 offsetAuxRocks = new Vector2(0f, 0f);
	
	//component references
	private AudioSource audioSource;

	// Custom variables
	private int soundEnabled;
	private Renderer lRenderer;
	
	// for enable or disable it
	void Awake()
	{
		// Menu instances skip this, so audioSource stays null and soundEnabled stays 0. Pause
		// therefore never turns their audio on.
		if(isMenu == true)
			return;
		
		// get component reference
		audioSource = GetComponent<AudioSource>();
		
		// Disable snd source
		audioSource.enabled = false;

		// Get state of the sound
		soundEnabled = PlayerPrefs.GetInt("SoundEnabled", 1);

		// Compruebo el estado actual del sonido o el estado almacenado
		if (soundEnabled == 0) {
			audioSource.enabled = false;
		}
	}
	
	// for a random color
	void Start()
	{
		// The same random grey tints the waterfall and both rocks. For example, darkRange 0.6
		// gives a brightness between 0.6 and 1.
		float dark = Random.Range(darkRange, 1f);
		// Cached for Update, which sets the texture offset on it at every step.
		lRenderer = renderer;

		
		// color is white, dark is random between 0f and 1f
		renderer.material.color = new Color(dark, dark, dark, 1f);
		
		// Tiñemos las rocas del mismo color
		if(leftRockRenderer != null)
		{
			leftRockRenderer.material.color = new Color(dark, dark, dark, 1f);
		}
		if(rightRockRenderer != null)
		{
			rightRockRenderer.material.color = new Color(dark, dark, dark, 1f);
		}

		// Add the evet to pause camera, rocks and waterfall
		GameController.OnPause += Pause;
		
		// Iniciate the waterfall in pause after the Start function
		Pause(GameController.Paused);
	}
	
	// Remove the event
	void OnDestroy()
	{
		// Add the evet to pause camera, rocks and waterfall
		GameController.OnPause -= Pause;
	}
	
	// Pause it
	void Pause(bool pause)
	{
		// Disabling the component stops Update and freezes the scroll. Start calls this with the
		// current pause state, so a waterfall created mid-game matches it.
		if(pause)
		{
			// Stop waterfall audio
			if(audioSource != null) audioSource.enabled = false;
			
			// Stop waterfall script
			this.enabled = false;
		}
		else
		{
			// Resume the waterfall
			this.enabled = true;

			// Comprobamos si el sonido está habilitado para activaro no
			if (soundEnabled == 1 && audioSource != null) {
				// Audio resumes only when the stored sound setting is 1.
				audioSource.enabled = true;
			}

		}
	}
	
	// for offset effect
	void Update()
	{
		//increase count for time
		count += Time.deltaTime;
		
		// Offsets move in steps every velocity seconds, not every frame; with velocity 0 they step
		// every frame. Resetting count to 0 drops any surplus time.
		if(count >= velocity)
		{
			//given data, modify the offset values
			offsetAux.y += offset;
			
			// Rocks scroll with the camera speed, while the water moves by a fixed step.
			offsetAuxRocks.y += offsetRocks*CameraController.speed;
			
			//reset offset values in cicle
			if(offsetAux.y < 0)
			{
				// The texture repeats every unit, so shifting by 1 keeps the offset between 0 and
				// 2 with the same look. For example, 2.05 becomes 1.05 and -0.1 becomes 0.9.
				offsetAux.y += 1;
			}
			else if(offsetAux.y > 2)
			{
				offsetAux.y -= 1;
			}
			
			//reset offset values in cicle
			if(offsetAuxRocks.y < 0)
			{
				offsetAuxRocks.y += 1;
			}
			else if(offsetAuxRocks.y > 2)
			{
				offsetAuxRocks.y -= 1;
			}
			
			//apply offset values to material
			lRenderer.material.mainTextureOffset = offsetAux;
			
			//apply offset values to rocks
			if(leftRockRenderer != null)
			{
				leftRockRenderer.material.mainTextureOffset = offsetAuxRocks;
			}
			
			if(rightRockRenderer != null)
			{
				rightRockRenderer.material.mainTextureOffset = offsetAuxRocks;
			}
			
			//clear counter
			count = 0f;
		}
	}
}
