/*
 * A toggle button: each release flips the static modes between 0 and 1, showing ungu for 1 and
 * biru for 0, and all ganti1 instances share that one state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ganti1 : MonoBehaviour {
	public static int modes = 0;
	public Sprite biru;
	public Sprite ungu;
	
	private SpriteRenderer spriteRenderer;
	
	void Start()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = biru;
	}
	
	void OnMouseUp()
	{
		if (modes == 0) {
			modes = 1;
			spriteRenderer.sprite = ungu;
		} else if (modes == 1) {
			modes = 0;
			spriteRenderer.sprite = biru;
		}
	}
}
