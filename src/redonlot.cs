using UnityEngine;

public class redonlot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUp(){
		// Only sets coba.redonlot to 1; repeated taps change nothing further.
		coba.redonlot = 1;
	}
}
