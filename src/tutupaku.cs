/*
 * Sets the sprite to 60 percent opacity when mainscript.abuabu is 0, or fully transparent
 * otherwise, and moves it to z -94.
 */
using UnityEngine;

public class tutupaku : MonoBehaviour {
	SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		if(mainscript.abuabu == 0)
		{
		spriteRenderer.color = new Color(1,1,1,.6f);
		}
		else
		{
		spriteRenderer.color = new Color(1,1,1,0);
		}
		transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -94f);
	}
}
