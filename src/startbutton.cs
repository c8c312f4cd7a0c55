using UnityEngine;

public class startbutton : MonoBehaviour {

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
			mainscript.incpos = -7f;
			// Returns to page 1, e.g. from page 5 nextpos is -4, at 7 units per frame.
			mainscript.nextpos =  -1*(mainscript.currentpos - 1);
			audio.PlayOneShot(boing1, 0.7f);
		}
	}
}
