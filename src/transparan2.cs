/*
 * Makes the sprite 30 percent opaque at start.
 */
using UnityEngine;

public class transparan2 : MonoBehaviour {
SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.color = new Color(1f,1f,1f,0.3f);
	}
}
