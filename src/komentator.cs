using UnityEngine;

/// <summary>
/// Shows the static text s on this label, and a tap resets coba flags while bisadiklik is 1.
/// </summary>
public class komentator : MonoBehaviour {
	public static string s;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    GetComponent<TextMesh>().text = s;
		}
void OnMouseDown(){
		// Clearing bisadiklik here makes further taps do nothing until it is 1 again.
		if(coba.bisadiklik == 1){
			coba.bisadiklik = 0;
			coba.doneall = 0;
			gantiid.s = "Updating";
			coba.g=1;
		}
}

}
