using UnityEngine;

public class pindahscene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		// Taps before coba.doneall reaches 1 do not load the halaman scene.
		if(coba.doneall==1)
		{
			Application.LoadLevel("halaman");
		}
	}
}
