/*
 * Runs the home screen. On Start it fades the camera in, resets the score, sets FirstTime so the
 * game scene opens with its help screen, and counts visits for a rate prompt. Update quits on
 * Escape and deletes all saved PlayerPrefs when four touches land, one in each screen corner.
 */
using UnityEngine;
using VALVOTEC;
using UnityEngine.Advertisements;


public class HomeController : MonoBehaviour {

	public float fadeAmount = 1.0f;
	
	public float fadeTime = 1.0f;
	
	public Texture2D fadeTexture;
	public GUISkin androidSkin;
	
	public VALVOTECGui gui;

	void Start () {
		gui = VALVOTECGui.Create(this);
		gui.skin = androidSkin;
		GameController.score = 0;
		PlayerPrefs.SetInt ("FirstTime", 1);
		
		iTween.CameraFadeAdd(fadeTexture);
		iTween.CameraFadeFrom(fadeAmount, fadeTime);

		PlayerPrefs.SetInt ("NoRate", 1);
		
		int countHome = PlayerPrefs.GetInt ("CountHome", 0);
		countHome++;
		PlayerPrefs.SetInt("CountHome", countHome);
		// The prompt needs NoRate still at 0 and at least six visits; the counter is reset before
		// asking, so LATER asks again after six more visits, while YES and NEVER set NoRate to 1.
		if (PlayerPrefs.GetInt ("NoRate", 0) == 0 && countHome >= 6) {
			
			PlayerPrefs.SetInt ("CountHome", 0);
			
			gui.MessageBox (VALVOTECGui.MessageBoxType.YES_LATER_NEVER, "Rate this Game!", "Hey! Do you like play this game? Do you want to rate it?", (button) => {
				if (button == VALVOTECGui.MessageBoxButton.YES){
					Application.OpenURL ("https://play.google.com/store/apps/details?id="+ SocialManager.GOOGLE_PLAY_ID);
					PlayerPrefs.SetInt ("NoRate", 1);
				}
				else if (button == VALVOTECGui.MessageBoxButton.LATER) {
					// do nothing
				}
				else if (button == VALVOTECGui.MessageBoxButton.NEVER) {
					PlayerPrefs.SetInt ("NoRate", 1);
				}
			});
		}
	}
	
	// FORA DO JOGO
	void Update(){
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}
		
		// RESET
		if (Input.touchCount == 4){
			// e counts the corners still missing a touch; break lets each loop take off at most
			// one, so e reaches 0 only when all four corner quarters hold a touch. The bounds use
			// integer math: a width of 1080 gives 270 for the left quarter.
			int e = 4;
			
			// be
			for (int i=0; i<4; i++){
				if (Input.GetTouch(i).position.x < Screen.width * 1 / 4) {
					if (Input.GetTouch(i).position.y < Screen.height * 1 / 4){
						e--;
						break;
					}
				}
			}
			
			// bd
			for (int i=0; i<4; i++){
				if (Input.GetTouch(i).position.x > Screen.width * 3 / 4) {
					if (Input.GetTouch(i).position.y < Screen.height * 1 / 4){
						e--;
						break;
					}
				}
			}
			
			// td
			for (int i=0; i<4; i++){
				if (Input.GetTouch(i).position.x > Screen.width * 3 / 4) {
					if (Input.GetTouch(i).position.y > Screen.height * 3 / 4){
						e--;
						break;
					}
				}
			}
			
			// te
			for (int i=0; i<4; i++){
				if (Input.GetTouch(i).position.x < Screen.width * 1 / 4) {
					if (Input.GetTouch(i).position.y > Screen.height * 3 / 4){
						e--;
						break;
					}
				}
			}
			
			if (e == 0) {
				
				PlayerPrefs.DeleteAll();
				PlayerPrefs.Save ();
				
				e = -1;
			}
		}
	}
	// FORA DO JOGO FIM
}
