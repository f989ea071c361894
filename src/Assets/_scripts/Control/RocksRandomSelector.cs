using UnityEngine;

public class RocksRandomSelector : MonoBehaviour {
	public Renderer leftRock;
	public Renderer rightRock;
	public Texture[] textures;

	void Awake () {
		int q = Random.Range (0, textures.Length);

		leftRock.material.mainTexture = textures [q];
		rightRock.material.mainTexture = textures [q];
	}
}
