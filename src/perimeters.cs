/*
 * Places one tappable hotspot on the current page from the record mainscript left in its static
 * opers array, turning pixel coordinates into world units. A tap jumps to a page, plays a local
 * video, opens a link, or spawns a popup prefab and then locks further taps.
 */
using UnityEngine;
using System.Collections;

public class perimeters : MonoBehaviour {

    /// <summary>
    /// Half the page's world width and height; 800 by 540 pixels map onto twice these.
    /// </summary>
    float panjang1=6.9f;
    float panjang2=6.6f;
    int a, b, c, d, ii, jj;
    Vector3 scale;
    public GameObject pm;
    float tengaha, tengahb;
    float convertx, converty;
    float selisihpanjang, selisihlebar;
    string [] opers = new string[13];
    Vector2 firstPressPos;
    Vector2 secondPressPos;
    Vector2 currentSwipe;
    public static int bisadiklik = 0;
    public AudioClip Shoot;
    private Vector3 osp;
    SpriteRenderer spriteRenderer;
    string url = "http://www.picturebooks.example/Resources/halaman_000_001.jpg";
		WWW www;


	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.color = new Color(1f,1f,1f,0f);
		scale = transform.localScale;
        scale.x = 1f;
        scale.y = 1f;
        transform.localScale = scale;
		// Copied at once, because mainscript overwrites its static opers for each hotspot it
		// spawns.
		opers[0] = mainscript.opers[0];
		opers[1] = mainscript.opers[1];
		opers[2] = mainscript.opers[2];
        opers[3] = mainscript.opers[3];
        opers[4] = mainscript.opers[4];
        opers[5] = mainscript.opers[5];
        opers[6] = mainscript.opers[6];
        opers[7] = mainscript.opers[7];
        opers[8] = mainscript.opers[8];
        opers[9] = mainscript.opers[9];
        opers[10] = mainscript.opers[10];
        opers[11] = mainscript.opers[11];
        // Fields 2 to 5 are pixel x, y, width and height. int.Parse throws a FormatException on
        // text that is not a whole number.
        a = (int.Parse(opers[2]))-70;
        b = (int.Parse(opers[3]))-60;
        c = int.Parse(opers[4]);
        d = int.Parse(opers[5]);
        tengaha = a+(c/2f);
        tengahb = b+(d/2f);
        // Example: opers[2] of 400 and width 140 give a=330 and a center of 400, so 400*13.8/800 -
        // 6.9 = 0, plus 0.49 = 0.49. a=330 hits no band, so only pindahan is added.
        convertx = tengaha * (panjang1 * 2)/800;
        converty = tengahb * (panjang2 * 2)/540;
        convertx = convertx-panjang1;
        converty = converty-panjang2;
        convertx+=0.49f;
        // Banded shifts on a: any a below 220 takes both the 1.49 and the 0.89 shift.
        if(a<320)
        {
        	convertx-=1.49f;
        }
        else if(a >= 478)
        {
        	convertx+=1.09f;
        }

        if(a<220)
        {
        	convertx-=0.89f;
        }
         else if(a>620)
        {
        	convertx+=0.69f;
        }
        convertx = convertx + mainscript.pindahan;
        converty = converty * -1;
        transform.position = new Vector3(convertx,converty,3f);
        // Scale grows by 2.23 per 92 pixels, so a 92-pixel box gets scale 2.23.
        selisihlebar = ((float)c/92)*2.23f;
        selisihpanjang = ((float)d/92)*2.23f;
        scale.x=selisihlebar;
        scale.y=selisihpanjang;
        transform.localScale = scale;
        if(opers[7]!=null && opers[7]!=string.Empty)
         StartCoroutine(donlot1(2));
         
	}
        IEnumerator donlot1(float waitTime) {
		url="file:///" + Application.persistentDataPath + "/"+opers[7]+".mp3";
		www = new WWW(url);          
        yield return www;
    }
	// Update is called once per frame
	void Update () {
        // mainscript raises startmove above 1 on the first frame of a slide.
        if(mainscript.startmove > 1)
        {
        Destroy(gameObject);
        }
        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
        }
	}
    void OnMouseUp()
    {
        secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
        currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x,secondPressPos.y - firstPressPos.y);
        currentSwipe.Normalize();
        // A drag whose normalized direction stays within 0.5 on both axes counts as a tap. A
        // release at the press point normalizes to zero and also counts.
        if(bisadiklik == 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && bukasetting.modes == 0 && pindah.gg == 0)
        	{
            if(opers[7]!=null && opers[7]!=string.Empty && www.isDone)
            {

			Shoot = www.audioClip;
    		audio.panLevel=0f;
    		if(ganti1.modes == 0)
    		audio.PlayOneShot(Shoot, 1f);
            }
			// Field 6 names a target page, reached at 4 units per frame; from page 5 to page 2,
			// for example, nextpos is -3.
			if(opers[6] != null && opers[6] != string.Empty)
			{
				int dipanggil = int.Parse(opers[6]);
				print (dipanggil);
				if(mainscript.lagijalan == 0 && mainscript.currentpos > dipanggil)
        		{
				mainscript.startmove = 1;
				mainscript.incpos = -4f;
				mainscript.nextpos = -1*(mainscript.currentpos - dipanggil);
        		}
				if(mainscript.lagijalan == 0 && mainscript.currentpos < dipanggil)
        		{
				mainscript.startmove = 1;
				mainscript.incpos = 4f;
				mainscript.nextpos = dipanggil - mainscript.currentpos;
        		}
			}
			else
			{
				if(opers[8] != null && opers[8] != string.Empty)
				{
					// A field 8 starting with v names a local mp4; any other value is opened as a
					// URL.
					if(opers[8][0].ToString() == "v")
					{
						string url = "file:///" + Application.persistentDataPath + "/"+opers[8]+".mp4";
						Handheld.PlayFullScreenMovie(url);
					}
					else
					{
						print (opers[8]);
						Application.OpenURL(opers[8]);
					}
				}
				else
				{
					mainscript.gambardiklik = opers[1];
					mainscript.tipegambardiklik = opers[11];
					// Fields 9 and 10 both 0 put the popup on this hotspot with abuabu 0.
					// Otherwise they give the popup's pixel position, converted as in Start but
					// without the banded shifts.
					if(opers[9]=="0" && opers[10]=="0")
					{
						mainscript.abuabu = 0;
						osp = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,-1f);

						mainscript.operan1=0f; 
						mainscript.operan2=0f;
					}
					else
					{
						mainscript.abuabu = 1;
						ii = (int.Parse(opers[9]))-70;
        				jj = (int.Parse(opers[10]))-60;
        				c = int.Parse(opers[4]);
        				d = int.Parse(opers[5]);
        				tengaha = ii+(c/2f);
        				tengahb = jj+(d/2f);
        				convertx = tengaha * (panjang1 * 2)/800;
        				converty = tengahb * (panjang2 * 2)/540;
        				convertx = convertx-panjang1;
        				converty = converty-panjang2;
        				convertx+=mainscript.pindahan;
        				converty = converty * -1;
						osp = new Vector3(convertx,converty,-1f);
						mainscript.operan1 = convertx; 
						mainscript.operan2 = converty;
						
						print ("operan1 " + mainscript.operan1);
		
						print ("operan2 " + mainscript.operan2);				
		
						
					}						
						Instantiate(pm, osp, Quaternion.identity);
						// While set, these flags block further hotspot taps here and swipes in
						// mainscript.
						bisadiklik = 1;
						mainscript.lagibuka = 1;
				}
			}
		}

    }
}
