/*
 * Shows a tapped image as a popup: it starts at zero scale, turns in over its first frames, loads
 * the image file named by mainscript from the persistent data folder, sizes itself to the texture
 * and then follows vertical drags. Frame counters drive each phase: j and k run the two turns,
 * modegambar the load, and r first the growth and then, once negative, the countdown to
 * destruction. A horizontal swipe, a click released on it, or mainscript.startmove above 1 ends it
 * and clears perimeters.bisadiklik and mainscript.lagibuka.
 */
using UnityEngine;
using System.Collections;

public class gantigambar : MonoBehaviour
{	
	int modegambar;
	string etoks, etoks2, path, namafile;
	WWW www, www2;
	float prev;
	/// <summary>
	/// j runs first: nine frames of -10 degrees about world X, so the popup tilts 90 degrees before
	/// the k phase begins.
	/// </summary>
	int j=1;
	int k=1;
	int r=1;
	int loopswipes;
	int swipes;
	Vector3 scale, osp;
	Vector2 firstPressPos;
	Vector2 secondPressPos;
	Vector2 currentSwipe;
	int pressed;
	int timerswipes;
	int lamaswipes;
	int proses;
	string tipegambar = ".jpg";
	string namagambar;
	string url= "http://www.media.example/Resources/halaman_000_001.jpg";
	string url2= "http://www.media.example/Resources/halaman_000_001.jpg";
	float tinggigambar;
	
	Texture2D tekstur;
	
	// Use this for initialization
	void Start ()
	{
		scale=this.transform.localScale;
		scale.x=0.0f;
		scale.y=0.0f;
		this.transform.localScale=scale;
		
		// These mainscript fields must already be set when this object starts, since the file path
		// is built from them.
		namagambar = mainscript.gambardiklik;
		tipegambar = mainscript.tipegambardiklik;
		modegambar =1;
		
		this.transform.position=new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,-99.0f);
		
	}
	
	IEnumerator donlot1(float waitTime, string tipe)
	{
		url = "file:///"+Application.persistentDataPath+"/"+namagambar+tipegambar;
		www = new WWW(url);
		yield return www;
		
	}
	
	IEnumerator donlot2(float waitTime, string tipe)
	{
		url2 = "file:///"+Application.persistentDataPath+"/"+namagambar+".png";
		www2 = new WWW(url2);
		yield return www2;
		
	}
	// Update is called once per frame
	void Update ()
	{	
		if(j>0 && j<10)
		{
			j=j+1;
			osp=new Vector3(-10.0f,0.0f,0.0f);
			transform.Rotate (osp,Space.World);
			
			if(j>=10)
			{
				j=0;
			}
		}
		
		if(j==0 && k>0 && k<10)
		{
			k=k+1;
			
			osp=new Vector3(0.0f,-20.0f,0.0f);	
			transform.Rotate (osp,Space.World);
			// After nine -20 degree steps about Y, 180 degrees in all, the popup moves to
			// mainscript.pindahan at z -1.
			if(k>=10)
			{
				k=0;
				this.transform.position=new Vector3(mainscript.pindahan, 0.0f, -1.0f);
				
				// Tall images are lowered: a height of 1500 gives -(220/110) = -2 on y.
				if(tinggigambar>1280.0f)
				{
					float turun=tinggigambar-1280.0f;
					turun=-(turun/110.0f);
					this.transform.position=new Vector3(this.gameObject.transform.position.x, turun ,this.gameObject.transform.position.z);
				}
				
				
				// Only when both values are nonzero is the popup placed beside them; tekstur must
				// already be loaded by then or width throws.
				if(mainscript.operan1!=0.0f && mainscript.operan2!=0.0f)
				{
					print ("beres "+tekstur.width);
					// An 800x900 texture gives offsets 8 and 5, so the popup sits at operan1+8,
					// operan2-5.
					float geserx =tekstur.width/100.0f;
					float gesery =tekstur.height/180.0f;
					
					print (geserx);
					print (gesery);
					
					float posisix = mainscript.operan1+geserx;
					float posisiy = mainscript.operan2-gesery;
					
					print (posisix);
					print (posisiy);
					this.transform.position=new Vector3(posisix, posisiy ,this.gameObject.transform.position.z);
				}
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			
			firstPressPos=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			pressed=1;
			timerswipes=1;
			swipes=0;
			
			
			proses=1;
			
		}
		
			// While the button is held and mainscript.abuabu is 0, each frame moves the popup 0.2
			// units in the direction the pointer moved since the last frame, however far it went.
			if(timerswipes>0 && mainscript.abuabu==0)
			{
			timerswipes=timerswipes+1;
			
			if(prev<Input.mousePosition.y)
			{
			prev=Input.mousePosition.y;
			this.transform.position=new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y+0.2f ,this.gameObject.transform.position.z);
			}
			
			if(prev>Input.mousePosition.y)
			{
			prev=Input.mousePosition.y;
			this.transform.position=new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y-0.2f ,this.gameObject.transform.position.z);
			}
			
			}
		
		if(Input.GetMouseButtonUp(0) && pressed==1)
		{
			secondPressPos=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			currentSwipe=new Vector2(secondPressPos.x-firstPressPos.x,secondPressPos.y-firstPressPos.y);
			// A release without movement normalizes to zero, so its y of 0 counts as horizontal
			// too; k==0 allows closing only after the turns end.
			currentSwipe.Normalize();
			
			
			if(currentSwipe.y>-0.3f && currentSwipe.y<0.3f && k==0)
			{
				r=-1;
			}
				
			
			proses=0;
			pressed=0;
			lamaswipes=timerswipes;
			timerswipes=0;
		}
		
		if(loopswipes>0)
		{
			if(loopswipes<lamaswipes)
			{	
			loopswipes=loopswipes+1;
			if(swipes==1)
			{
			if(this.gameObject.transform.position.y>-8.6f)
			{
			this.transform.position=new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y-0.5f ,this.gameObject.transform.position.z);
			}
			}
			
			
			if(swipes==2)
			{
			if(this.gameObject.transform.position.y<3.6f)
			{
			this.transform.position=new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y+0.5f ,this.gameObject.transform.position.z);
			}
			}
			
			if(swipes==3)
			{
				r=-1;
			}
			}
			else
			{
				loopswipes=0;
				swipes=0;
				proses=0;
			}
			
		}
		
		if(modegambar>0)
		{
			modegambar=modegambar+1;
			
			if(modegambar==3)
			{
				// The load starts on the second frame, when modegambar reaches 3, and isDone is
				// polled from the tenth frame on.
				StartCoroutine(donlot1(2.0f,".jpg"));
			}
			if(modegambar>10 && www.isDone )
			{
				tekstur= www.texture;
				
				this.renderer.material.mainTexture = tekstur;
				
					scale=this.transform.localScale;
					// An 855x753 texture gives scale 1 on x and z; y keeps what the growth phase
					// set.
					float skalax = tekstur.width/855.0f;
					float skalaz = tekstur.height/753.0f;
					tinggigambar=tekstur.height;
					scale.x=skalax;
					scale.z=skalaz;
					this.transform.localScale=scale;
					
				www.Dispose();
				www=null;
				modegambar=0;
			}
		}
		
		
		if(r>0)
		{
			// Eleven frames of +0.1 on x and y, r going from 1 to 11, grow the popup; x is
			// replaced when the texture loads.
			r=r+1;
			scale=this.transform.localScale;
			scale.x=scale.x+0.1f;
			scale.y=scale.y+0.1f;
			this.transform.localScale=scale;
			if(r>11)
			{
				r=0;
			}
		}
		
		if(r<0)
		{
			r=r-1;
			
			if(r<-11)
			{
			r=1;
			perimeters.bisadiklik=0;
			Destroy(tekstur);
			Destroy(this.gameObject);
			mainscript.lagibuka=0;
			}
			
		}
		
		if(mainscript.startmove>1)
		{
			perimeters.bisadiklik=0;
			mainscript.lagibuka=0;
			
			Destroy(tekstur);
			Destroy(this.gameObject);
		}
		
	}
	
	void OnMouseUp()
	{
		// proses is 0 except between a press and its release as handled in Update, so a click
		// released on the popup's collider closes it.
		if(proses==0)
			{
			r=-1;
				
			}
	}
}
