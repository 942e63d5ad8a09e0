/*
 * Lowers the main texture's X offset by 0.22 per second, scrolling it, while Y stays at 1.
 */
using UnityEngine;

public class TextureAnimation : MonoBehaviour {

	public Renderer rend;
	float scaleX = 1f;
	void Start()
	{
		rend = GetComponent<Renderer> ();
	}
	void Update() {
		scaleX -= Time.deltaTime * 0.22f;
		rend.material.mainTextureOffset = new Vector2 (scaleX, 1f);
	}
}
