using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Esta clase es la escena intro de la app
/// </summary>
public class SplashScreen : MonoBehaviour {

    // Launch image
    public Texture2D loadingTexture;

    // Variables
    private float fadeDelay = 2.5f;

	private void Awake()
    {
		// Activated before Social.localUser is used, so sign-in goes through Play Games.
		GooglePlayGames.PlayGamesPlatform.Activate();
		
		// Sign-in is only attempted when an earlier success was recorded. Nothing here ever resets
		// the flag to 0.
		if (PlayerPrefs.GetInt("GoogleServiceAuth", 0) == 1) {
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					PlayerPrefs.SetInt("GoogleServiceAuth", 1);
				}
			});
		}

        // Añadimos el efecto Fade
		iTween.CameraFadeAdd (loadingTexture);

        // El fade hará opaca la pantalla
		iTween.CameraFadeFrom (1.0f, 1.0f);

        // Cambiamos de escena
		ChangeStage ();
	}

    /// <summary>
    /// Waits fadeDelay (2.5 s), fades over 1 s, then iTween calls LoadStage by name.
    /// </summary>
    void ChangeStage()
    {
        // Dinamanos un delay y hacemos mas transparente la imagen
		iTween.CameraFadeTo (iTween.Hash ("delay", fadeDelay, "amount", 1.0, "time", 1.0, 
		                                  "oncomplete", "LoadStage", "oncompletetarget", this.gameObject));
	}
	

	private void LoadStage()
    {
        // Aqui cargamos la configuración del sistema de Ads
        GameController.AdsConfig();

        // Cargamos el menú principal, por nombre de escena
		Application.LoadLevel ("Menu");
	}
}
