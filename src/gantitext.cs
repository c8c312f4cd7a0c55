/*
 * Shows a greeting with the stored player name while above y 0, blank while mainscript.lagibuka is
 * set, and the static s otherwise.
 */
using UnityEngine;
public class gantitext : MonoBehaviour
{
public static string s;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	 if(this.gameObject.transform.position.y>0.0f)
	 {
	string nawe = PlayerPrefs.GetString("namaorang");
	
	if(mainscript.lagibuka==0)
			{
				// A missing key returns empty, falling back to coba.namas.
				if(nawe!=string.Empty && nawe!=null)
			{
				
				this.GetComponent<TextMesh>().text="Halo, "+nawe;		
			}
			else
			{
				this.GetComponent<TextMesh>().text="Halo, "+coba.namas;		
			}
			}
			else
			{
			this.GetComponent<TextMesh>().text="";	
			}	
	}
	else
	{
	this.GetComponent<TextMesh>().text=s;	
	}
		
		
	}
}
