/*
 * A toggle like ganti1, but modes is a private per-instance field; each release flips it between 0
 * and 1, showing ungu for 1 and biru for 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ganti2 : MonoBehaviour {
	public Sprite biru;
	public Sprite ungu;
	private int modes = 0;
	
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
