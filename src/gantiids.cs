using UnityEngine;
public class gantiids : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Copies coba.namas into the label every frame.
		this.GetComponent<TextMesh>().text=coba.namas;
		
	}
}
