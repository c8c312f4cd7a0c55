using UnityEngine;

public class prevbutton : MonoBehaviour {

	// Use this for initialization
	public AudioClip boing1;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		if(mainscript.lagijalan == 0 && mainscript.currentpos > 1)
		{
			mainscript.startmove = 1;
			// One page back at 1 unit per frame; ignored on page 1 or mid-move.
			mainscript.incpos = -1f;
			mainscript.nextpos = -1;
			audio.PlayOneShot(boing1, 0.7f);
		}
	}
}
