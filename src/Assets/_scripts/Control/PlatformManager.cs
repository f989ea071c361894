/*
 * Owns a fixed pool of six platform objects, stacks them upward platformDistance apart, and reuses
 * them in turn as the player climbs. PlayerController reads CurrentPlatform on Start, calls
 * NewPlatform to move the oldest platform to the top, and reads NextPlatform to move its landing
 * target up. NewPlatform alternates sides and widens the spread across the track as platformCount
 * grows.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformManager : MonoBehaviour {
	// variaveis
	public GameObject platformPrefab;

	public Transform lastPlatformTransform;
	public float platformDistance;
	public float plataformVelocity;

	private int nextPlatform = 0;
	private GameObject currentPlatform;
	private GameObject player;
	private PlatformController currentPlatformController;
	private int current = 0;
	
	// variaveis
	public Bounds platformBounds;
	private int platformCount;
	private Vector3 platformPos;
	public float leftBorder;
	public float rightBorder;
	public Vector2 sizePlatform;

	private Transform camTransform;

	// Plataformas usadas
	public List<GameObject> listPlatforms = new List<GameObject>();
	private int numPlatforms = 6;

	void Awake()
	{
		for (int i=0; i<numPlatforms; i++) {
			listPlatforms.Add(Instantiate(platformPrefab, platformCreatePosition, Quaternion.identity) as GameObject);
		}
	
		// Every pooled platform comes from the same prefab, so the first one's sprite bounds are
		// used for all of them.
		platformBounds = listPlatforms[0].GetComponentInChildren< SpriteRenderer >().bounds;

		// PLAYER
		player = GameObject.Find("Player");
		// Set in Awake, so PlayerController.Start, which runs later, can read CurrentPlatform.
		player.GetComponent<PlayerController>().platformManager = this;

		currentPlatform = listPlatforms [current];
		currentPlatformController = currentPlatform.GetComponent<PlatformController> ();
	} // AWAKE

	void Start () {
		leftBorder = Camera.main.ViewportToWorldPoint( new Vector3(0,0, 0) ).x;
		leftBorder = leftBorder - (leftBorder *0.3f);
		
		rightBorder = Camera.main.ViewportToWorldPoint( new Vector3(1,0, 0) ).x;
		rightBorder = rightBorder - (rightBorder *0.3f);
		
		platformPos = player.transform.position;
		// The first NewPlatform call adds platformDistance back, so the first platform's centre
		// sits extents.y below the player and its top is level with the player's y.
		platformPos.y -= platformBounds.extents.y + platformDistance;
		
		for (int i=0; i<numPlatforms; i++)
			NewPlatform ();

		// POSICIONANDO A PRIMEIRA PLATAFORMA
		Vector3 currX = currentPlatform.transform.position;
		currX.x = 0;
		currentPlatform.transform.position = currX;
	} // START

	public void NewPlatform()
	{
		platform = listPlatforms[nextPlatform];

		if (++nextPlatform == numPlatforms)
			nextPlatform = 0;

		platform.transform.position = platformPos;
		platformPos.y += platformDistance;
		
		// Picks x for the next slot, on the side opposite the current x. The first six slots stay
		// within 1.5 of the left border or 0.5 of the right, the next six within 0.5 or 1.5, the
		// next six on one half of the track, and after that anywhere between the borders.
		if (platformCount < 6) {
			if(platformPos.x > 0){
				platformPos.x = Random.Range(leftBorder, leftBorder + 1.5f);
			}else{
				platformPos.x = Random.Range(rightBorder - 0.5f, rightBorder);
			}
		} else if (platformCount < 12) {
			if(platformPos.x > 0){
				platformPos.x = Random.Range(leftBorder, leftBorder + 0.5f);
			}else{
				platformPos.x = Random.Range(rightBorder - 1.5f, rightBorder);
			}
		} else if (platformCount < 18) {
			if(platformPos.x > 0){
				platformPos.x = Random.Range(leftBorder, 0);
			}else{
				platformPos.x = Random.Range(0, rightBorder);
			}
		} else {
			platformPos.x = Random.Range(leftBorder, rightBorder);
		}
		platformCount ++;
		
		// The platform ends at the updated platformPos, which the next call steps up again by
		// platformDistance.
		platform.transform.position = platformPos;
		platform.GetComponent<PlatformController>().Restart();
	} // NEW PLATFORM

	public GameObject CurrentPlatform{
		get{
			return currentPlatform;
		}
	}

	public PlatformController CurrentPlatformController{
		get{
			return currentPlatformController;
		}
	}

	public void DeattachCurrentPlatform(){
		currentPlatformController.player = null;
	}

	public GameObject NextPlatform
	{
		get{
			// Reading this property moves current forward, wrapping from 5 to 0, so each read
			// moves the landing target up one platform.
			if (++current == numPlatforms)
				current = 0;
			
			currentPlatform = listPlatforms[current];
			currentPlatformController = currentPlatform.GetComponent<PlatformController>();
			return currentPlatform;
		}
	}

	public Vector3 platformCreatePosition;

   float distanceBeetweenCenterAndTop;
   float nextPlatformCreatePositionY;
   bool canCreateNewPlatform = false;
   /// <summary>
   /// Holds the pooled object that NewPlatform is placing.
   /// </summary>
   GameObject platform;
}
