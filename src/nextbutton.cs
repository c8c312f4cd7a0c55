using UnityEngine;

public class nextbutton : MonoBehaviour {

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
			// One page forward at 1 unit per frame, 28 frames; ignored on the last page or
			// mid-move.
			mainscript.startmove = 1;
			mainscript.incpos = 1f;
			mainscript.nextpos = 1;
			audio.PlayOneShot(boing1, 0.7f);
		}
	}
}
