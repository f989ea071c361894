using UnityEngine;

public class StartScreenController : MonoBehaviour {

	// Method that update the components of the camera in time
	private void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Space) || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			GameController.Paused = false;
			gameObject.SetActive(false);
		}
		else if(Input.GetKeyDown(KeyCode.Escape))
		{
			#if (UNITY_ANDROID || UNITY_IOS)
			Application.LoadLevel("Menu");
			#else
			Application.Quit();
			#endif
		}

	}
}
