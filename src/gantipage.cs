/*
 * Each page takes its number k from mainscript.createpage, names itself hal plus k, and turns 180
 * degrees about Y over 45 frames before moving from z 99 to 4. Its texture is loaded from the
 * persistent data folder while mainscript.currentpos is within one of k and freed at two away; as
 * the current page it also checks its file and records retry details in mainscript.
 */
using UnityEngine;
using System.Collections;

#pragma warning disable

public class gantipage : MonoBehaviour
{
	SpriteRenderer spriteRenderer;
	int j;
	int k;
	int l;
	int destroythis;
	int sudah;
	string word;
	int cc=1;
	Texture2D tekstur;
	Vector3 scale, osp;
	WWW www99;
	string url= "http://www.media.example/Resources/halaman_000_001.jpg";
	string tipes= ".jpg";
	string path;
	
	int loadme;
	
	int ceksudah;
	// Use this for initialization
	void Start ()
	{
		
		k=mainscript.createpage;
		if(k==1 || k==2)
		{
			loadme=1;
		}
		this.name="hal"+k.ToString();
		tipes=mainscript.lempar;
		path=mainscript.biarjalan;
		osp=new Vector3(270.0f,0.0f,0.0f);	
		transform.Rotate (osp,Space.World);
		
		this.transform.position=new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,99.0f);
	
	}
	
	IEnumerator donlot1(float waitTime)
	{
		url ="file:///"+Application.persistentDataPath+"/"+path+tipes;
		www99 = new WWW(url);
		yield return www99;
		
		
	}
	// Update is called once per frame
	void Update ()
	{
	if(j<45)
	{
	osp=new Vector3(0.0f,-4.0f,0.0f);
	transform.Rotate (osp,Space.World);
	j=j+1;
	if(j==45)
	{
	this.transform.position=new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,4.0f);
	}
	}
	
	
	
	// l marks a held texture so a load starts once per entry; for k 5 loading happens at positions
	// 4 to 6 and release at 3 or 7.
	if(mainscript.currentpos==k || mainscript.currentpos==(k-1) || mainscript.currentpos==(k+1))
	{
	if(l==0)
	{
	cc=1;
	loadme=1;
	l=1;
	}
	}
	
	if(mainscript.currentpos==k-2 || mainscript.currentpos==k+2)
	{
	
		if(destroythis==0 && l==1)
		{
		destroythis=1;
		}
	
	}
	
	if(destroythis==1)
	{
		destroythis=0;
		l=0;
		ceksudah=0;
		// Resetting ceksudah lets the file check run again the next time this page is current.
		Destroy(tekstur);
	}
	
	if(mainscript.currentpos==k && ceksudah==0)
	{
	
		// An absent or zero-length file flags a failed download and passes the name, type and
		// source address for retrying.
		if(System.IO.File.Exists(Application.persistentDataPath+"/"+path+tipes))
		{
		byte[] texture1 = System.IO.File.ReadAllBytes(Application.persistentDataPath+"/"+path+tipes);
		
		if(texture1.Length==0)
		{
		mainscript.gagaldonlot=1;
		}
		else
		{
		mainscript.gagaldonlot=0;
		}
		}
		else
		{
		mainscript.gagaldonlot=1;
		}

		if(mainscript.gagaldonlot==1)
		{
		mainscript.lempar3=tipes;
		mainscript.lempar2=path;
		mainscript.lempar1="http://content.example/Resources/"+path+tipes;
		}
	
		ceksudah=1;
	}
	
	if(cc>0 && loadme==1)
	{
	// Counting frames from cc reset to 1, the coroutine starts at 15 and the result is read from
	// 21 on.
	cc=cc+1;
	if(cc==15)
	{
	sudah=0;
	StartCoroutine(donlot1(2.0f));
	}
	if(cc>20 && sudah==0 && www99.isDone)
	{
	
	tekstur= www99.texture;
				this.renderer.material.mainTexture = tekstur;
		www99.Dispose();
		sudah=1;
	cc=0;
	loadme=0;
	
	}
	}
	
	
	}
	
}
