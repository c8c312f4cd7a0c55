/*
 * Makes the sprite 30 percent opaque and moves the object to z 0.
 */
using UnityEngine;

public class transparan : MonoBehaviour {
SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.color = new Color(1f,1f,1f,0.3f);
		transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 0f);
	}
}
