/*
 * On Start, FromLeft uses iTween.MoveFrom to slide the object from 8 units right of its position
 * back to it, after delayToShow, over timeToShow.
 */
using UnityEngine;

public class ShowAnimation : MonoBehaviour {
	public enum AnimationType{
		FromLeft
	}

	public AnimationType animationType;
	public float timeToShow = 1.0f;
	public float delayToShow = 1.0f;

	void Start () {
		switch(animationType){
			case AnimationType.FromLeft:
			iTween.MoveFrom(gameObject, iTween.Hash("x", transform.position.x + 8.0f, "time", timeToShow, "delay", delayToShow));
			break;
		}
	}
}
