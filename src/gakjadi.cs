/*
 * A button that shows ungu while pressed and biru otherwise; on release it sets pindah.gg and
 * tutupprogram.modes to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class gakjadi : MonoBehaviour {
	public Sprite biru;
	public Sprite ungu;
	
	private SpriteRenderer spriteRenderer;
	
	void Start()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = biru;
	}
	
	void OnMouseDown()
	{
		spriteRenderer.sprite = ungu;
	}
	
	void OnMouseUp()
	{
		spriteRenderer.sprite = biru;
		pindah.gg = 0;
		tutupprogram.modes = 0;
	}
}
