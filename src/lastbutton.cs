using UnityEngine;

public class lastbutton : MonoBehaviour {

	// Use this for initialization
	public AudioClip boing1;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		if(mainscript.lagijalan == 0 && mainscript.currentpos < mainscript.totalpage)
		{
			mainscript.startmove = 1;
			mainscript.incpos=7f;
			// Jumps to the last page, so nextpos is the pages left, e.g. page 3 of 20 gives 17.
			mainscript.nextpos = mainscript.totalpage - mainscript.currentpos;
			audio.PlayOneShot(boing1, 0.7f);
		}
	}
}
