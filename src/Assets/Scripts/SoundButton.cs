using UnityEngine;

public class SoundButton : MonoBehaviour {
	// Sprites
	public Sprite spriteON;
	public Sprite spriteOFF;

	// Components
	public SpriteRenderer spriteRenderer;
    public AudioSource playerAudioSrc;

	//Variables
	private int soundEnabled;

    /// <summary>
    /// A missing key is written as 1, so sound starts on for a first run and every later read finds
    /// a stored value.
    /// </summary>
    void Awake()
    {
		// Comprobamos si hay un dato almacenado con el estado del sonido
		if (PlayerPrefs.HasKey ("SoundEnabled") == false)
			PlayerPrefs.SetInt ("SoundEnabled", 1);

		// Almaceno el valor
		soundEnabled =  PlayerPrefs.GetInt("SoundEnabled");

		// Compruebo el estado actual del sonido o el estado almacenado
		if (soundEnabled == 1) {
			audio.Play ();
			spriteRenderer.sprite = spriteON;
		} else {
			spriteRenderer.sprite = spriteOFF;
		}
    }

    void Start()
    {
        // Si detectamos que no hay sonido silenciamos el audiosource principal
        if (soundEnabled == 0)
        {
            // The player source is left enabled but muted, because turning sound back on only
            // clears mute and never re-enables it.
            playerAudioSrc.enabled = true;
            playerAudioSrc.mute = true;
        }
    }

    void OnMouseDown()
	{
		// Hacemos todo el proceso de cambio y guardado del sonido
		ProcessButtonClick ();
    }

	void ProcessButtonClick()
	{
		// If current state is ON, turn it to OFF
		if(soundEnabled == 1)
		{
			// Paro el sonido actual
			audio.Stop();
			// The stored value is only ever 0 or 1, and other scripts compare it against 1.
			soundEnabled = 0;
			
			// Guardo en la memoria el estado del sonido
			PlayerPrefs.SetInt("SoundEnabled", soundEnabled);
			
			// Cambiamos el sprite del botón.
			spriteRenderer.sprite = spriteOFF;

            playerAudioSrc.Stop();
            playerAudioSrc.mute = true;
		}
		// Else turn it ON
		else
		{
			// Inicio el sonido
			audio.Play();	
			soundEnabled = 1;

			// Guardo en la memoria el estado del sonido
			PlayerPrefs.SetInt("SoundEnabled", soundEnabled);
			
			// Cambiamos el sprite del botón.
			spriteRenderer.sprite = spriteON;

            // Inicio sonido principal
            playerAudioSrc.mute = false;
		}
	}
}
