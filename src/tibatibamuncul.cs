using UnityEngine;

public class tibatibamuncul : MonoBehaviour {
	public Sprite biru, ungu;
	SpriteRenderer spriteRenderer;
	int modes;

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = biru;
		spriteRenderer.color = new Color(1f,1f,1f,0f);
	}
	
	// Update is called once per frame
	void Update () {
		// modes makes this run once: when doneall reaches 1, the hidden biru sprite becomes a
		// visible ungu.
		if(coba.doneall==1 && modes==0)
		{
			modes = 1;
			spriteRenderer.sprite = ungu;
			spriteRenderer.color = new Color(1f,1f,1f,1f);
		}
	}
}
