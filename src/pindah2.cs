/*
 * Works like pindah but gives way to it. Releasing the mouse on this overlay clears its gg flag
 * and also resets bukasetting.modes.
 */
using UnityEngine;

public class pindah2 : MonoBehaviour {
public static int gg=0;

	// Use this for initialization
	void Start () {
		transform.position  = new Vector3(gameObject.transform.position.x, 30f, -2f);
	}
	
	// Update is called once per frame
	void Update () {
		if(gg==0)
		{
			transform.position  = new Vector3(gameObject.transform.position.x, 30f, gameObject.transform.position.z);
		}
		else
		if(gg==1 && pindah.gg==0)
		{
			transform.position  = new Vector3(gameObject.transform.position.x, 0f, gameObject.transform.position.z);
		}
	}
	void OnMouseUp(){
		gg=0;
		bukasetting.modes = 0;
	}
}
