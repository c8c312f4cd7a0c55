/*
 * A button pinned at x 9 that shows ungu while pressed and biru after release. Each release flips
 * modes between 0 and 1 and copies the new value into pindah.gg.
 */
using UnityEngine;

public class tutupprogram : MonoBehaviour {
public Sprite biru, ungu;
	SpriteRenderer spriteRenderer;
	// Use this for initialization
	public static int modes = 0;
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = biru;
		transform.position = new Vector3(9f, gameObject.transform.position.y, gameObject.transform.position.z);
	}
	void OnMouseDown(){
		spriteRenderer.sprite = ungu;
	}
	void OnMouseUp(){
		spriteRenderer.sprite = biru;
		if(modes == 0)
		{
		modes=1;
		pindah.gg = 1;
		}
		else
		if(modes == 1)
		{
		modes=0;
		pindah.gg = 0;
		}
	}
}
