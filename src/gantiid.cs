using UnityEngine;
/// <summary>
/// Holds a shared string in s; nothing in this class sets it.
/// </summary>
public class gantiid : MonoBehaviour
{
public static string s;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	    GetComponent<TextMesh>().text = s;
	}
}
