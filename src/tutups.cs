/*
 * A button that shows ungu while pressed, restores biru on release, and then quits the
 * application.
 */
using UnityEngine;

public class tutups : MonoBehaviour {
public Sprite biru, ungu;
	SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = biru;
	}
	void OnMouseDown(){
		spriteRenderer.sprite = ungu;
	}
	void OnMouseUp(){
		spriteRenderer.sprite = biru;
		Application.Quit ();
	}
}
