/*
 * Gives both rocks one randomly chosen texture on Awake so they match; textures must not be empty.
 */
using UnityEngine;

public class RocksRandomSelector : MonoBehaviour {
	public Renderer leftRock;
	public Renderer rightRock;
	public Texture[] textures;

	void Awake () {
		int index = Random.Range (0, textures.Length);

		leftRock.material.mainTexture = textures [index];
		rightRock.material.mainTexture = textures [index];
	}
}
