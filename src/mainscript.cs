/*
 * Builds a paged book from two comma-separated strings in PlayerPrefs. Start parses a page list
 * and a table of 11-field hotspot records. Update then spawns one page prefab per frame.
 * createperi picks the current page's records, and Update hands each one to a pm prefab through
 * the static opers array. Buttons, swipes and hotspots set startmove, incpos and nextpos, and
 * Update slides this object until the target page is reached.
 */
using UnityEngine;

public class mainscript : MonoBehaviour {
	
	public static int totalpage=20;
	public static int startmove=0;
	public static int currentpos=1;
	public GameObject pm,pages;
	Vector3 osp;
	public static int nextpos = 0;
	public string word,word2;
	public static int lagijalan = 0;
	public static int gagaldonlot = 0;
	public static int lagibuka = 0;
	int a, b, c, d, f, g, h;
	public static float incpos = 0.1f;
	public static float totalpos=0f;
	public static float gantiz=-6f;
	public static string gambardiklik=string.Empty;
	public static string tipegambardiklik=string.Empty;
	float konstanta = 28f;
	/// <summary>
	/// Holds the kal2 start index of each record that belongs to the current page.
	/// </summary>
	int[] yangmana = new int[9999999];
	int countperi, jumlahperi, banyakperimeter, sepi;
	public static float pindahan = 0f;
	public static int abuabu=0;
	public static int createpage = 0;
	public static string[] opers = new string[13];
	public static string[] kal = new string[101];
	GameObject cobak;
	string filepath1, filepath2;
		public static int swipes=0;
	public static string biarjalan;
	/// <summary>
	/// Indexed by field number across all records: kal2 takes a field's text before its first dot,
	/// and kal3 takes the dot and the rest.
	/// </summary>
	string[] kal2 = new string[999999];
	string[] kal3 = new string[999999];
    	public static string lempar=".jpg",lempar1=".jpg",lempar2=".jpg",lempar3=".jpg";
	TextAsset bindata;
	TextAsset bindata2;
	public static float operan1=0f, operan2=0f;
	string[] ext1 = new string[101];
    Vector2 firstPressPos;
    Vector2 secondPressPos;
    Vector2 currentSwipe;
    int pressed=0;
    int timerswipes=0;
    public AudioClip boing1;
	int iniweb=0,baris=0;
    public float startPressed;
    public float endPressed;
    public float totalPressed;
	// Use this for initialization
	void Start () {
		word=PlayerPrefs.GetString("kalimat1");
		word2=PlayerPrefs.GetString("kalimat2");
		b = word.Length;
		// Example: a kalimat1 of a.jpg,b.png, gives kal a and b, ext1 .jpg and .png, and totalpage
		// 2. A comma ends an entry only after its dot.
		for(a=0;a<b;a++)
		{
			if(word[a].ToString() == ".")
			{
				sepi=1;  ext1[c] += word[a].ToString();
			}
			else
			{
				if(sepi==1)
				{
					if(word[a].ToString() == ",")
					{
						c++;
						sepi=0;
						continue;
					}
				}
				if(sepi == 0)
				{
					kal[c] += word[a].ToString(); 
				} 
				else
				if(sepi == 1)
				{
					if(word[a].ToString() != ",")
					{
						ext1[c] += word[a].ToString();
					}
				}
			}
		}
		totalpage = c;
		sepi=0;
		c=0;
		d = word2.Length;
		// Each comma starts the next field, with 11 fields per record, so 12.png becomes kal2 12
		// and kal3 .png.
		for(a=0;a<d;a++)
		{ 	
			if(word2[a].ToString()==".")
			{
				// Field 8 of a record may hold a link; iniweb then keeps the dot and all later
				// characters in kal2 until the next comma.
				if(c == 8 + baris*11)
				{
					// A field with under four characters before its first dot is no link.
					if(kal2[c] != null && kal2[c].Length >= 4 && kal2[c][0].ToString() == "h" && kal2[c][1].ToString() == "t" && kal2[c][2].ToString() == "t" && kal2[c][3].ToString() == "p")
					{
						iniweb=1;
						kal2[c] += ".";
					}
					else
					{
						sepi=1;
						kal3[c] += word2[a].ToString();
					}
				}
				else
				{
					sepi=1;
					kal3[c] += word2[a].ToString();
				}
			}
			else
			if(word2[a].ToString()==",")
			{
				c++;
				sepi=0;
				f++;
				iniweb=0;
				if(c%11==0)
				{
					baris++;
				}
			}
			else
			if(sepi == 0 || iniweb==1)
			{
				kal2[c] += word2[a].ToString();
			}
			else
			if(sepi == 1)
			{
				kal3[c] += word2[a].ToString();
			}
		}
		// f counts commas, so 21 commas between 22 fields give (21+1)/11 = 2 records, and a
		// trailing 22nd comma still gives 2.
		banyakperimeter = (f+1)/11;
		c = 0;

		transform.position = new Vector3(0f, 0f, gantiz);
		createperi();
		
	}
	void createperi(){
		g=0;h=0;jumlahperi=0;
		yangmana = new int[9999999];
		opers = new string[13];
		for(a=0;a<banyakperimeter;a++)
		{
			// Field 0 of each record is the page number it belongs to.
			if(kal2[g] == currentpos.ToString())
			{
				jumlahperi++;
				yangmana[h] = g;
				h++;
			}
			g+=11;
		}
		countperi = 1;
		pindahan = gameObject.transform.position.x;
		
	}
	

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			pindah.gg=1;
		}
	if(createpage < totalpage)
	{
		// Pages sit 28 units apart, the same distance one page slide covers. biarjalan and lempar
		// are set for this page just before Instantiate, with .jpg when no extension was parsed.
		float pindahdikit = konstanta*createpage;
		biarjalan = kal[createpage];
		if (ext1[createpage] != string.Empty && ext1[createpage] != null) 
		{
			lempar = ext1[createpage];
		}
		else
		{
			lempar = ".jpg";
		}
		
		osp = new Vector3(pindahdikit, 0f, 1f);
		Instantiate(pages, osp, Quaternion.identity);
		createpage++;
	}
	if (Input.GetMouseButtonDown(0) && lagijalan == 0 && lagibuka == 0 && pindah.gg == 0 && pindah2.gg == 0)
    {
        firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
 		pressed = 1;
 		timerswipes =1;
 		swipes = 0;
 		startPressed = Time.time;
    }
    if(timerswipes > 0)
    	timerswipes++;
    if(Input.GetMouseButtonUp(0) && pressed == 1 && lagijalan == 0 && lagibuka==0)
    {
    	endPressed = Time.time;
		totalPressed = endPressed - startPressed;
		// Only presses longer than 0.15 seconds count as swipes. A leftward, mostly horizontal
		// drag (normalized y within 0.5) goes forward one page at 2 units per frame, and a
		// rightward drag goes back one page.
		if(totalPressed > 0.15)
		{
			secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
        	currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x,secondPressPos.y - firstPressPos.y);
  			currentSwipe.Normalize();
  			
        		if(currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && lagijalan == 0 && currentpos < totalpage)
        		{
        			startmove = 1;
					incpos = 2f;
					nextpos = 1;
        		}
        		if(currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f  && lagijalan == 0 && currentpos > 1)
        		{
        			startmove = 1;
					incpos = -2f;
					nextpos = -1;
        		}
        		pressed = 0;
		}
    }
		{
			// Spawns one hotspot per frame: opers gets fields 0 to 10 of the record plus the kal3
			// part of field 1. countperi drops to 0 after the last record, so spawning stops until
			// createperi runs again.
			if(countperi > 0 && countperi <= jumlahperi)
			{
				opers[0] = kal2[yangmana[countperi-1]];
				opers[1] = kal2[yangmana[countperi-1]+1];
				opers[2] = kal2[yangmana[countperi-1]+2];
				opers[3] = kal2[yangmana[countperi-1]+3];
				opers[4] = kal2[yangmana[countperi-1]+4];
				opers[5] = kal2[yangmana[countperi-1]+5];
				opers[6] = kal2[yangmana[countperi-1]+6];
				opers[7] = kal2[yangmana[countperi-1]+7];
				opers[8] = kal2[yangmana[countperi-1]+8];
				opers[9] = kal2[yangmana[countperi-1]+9];
				opers[10] = kal2[yangmana[countperi-1]+10];
				opers[11] = kal3[yangmana[countperi-1]+1];
				osp = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -1f);
				Instantiate(pm, osp, Quaternion.identity);
				countperi++;
				if(countperi > jumlahperi)
					countperi = 0;
				
			}
		}
			if(startmove>0)
			{
				// startmove passes 1 on the first moving frame, which makes hotspots destroy
				// themselves.
				startmove++;
				lagijalan = 1;
				totalpos += incpos;
				transform.position  = new Vector3(gameObject.transform.position.x + incpos,0f, gantiz);
					// The slide ends once totalpos reaches 28 units per page in the direction of
					// nextpos. For example, incpos 1 with nextpos 1 takes 28 frames, while a
					// swipe's incpos 2 takes 14.
					if(totalpos >= konstanta*nextpos && nextpos>0)
					{
						if(ganti1.modes == 0)
    					audio.PlayOneShot(boing1, 0.7f);
						startmove = 0;
						totalpos = 0f;
						currentpos = currentpos+nextpos;
						nextpos = 0;
						lagijalan = 0;
						createperi();
					}
					if(totalpos <= konstanta*nextpos && nextpos<0)
					{
						if(ganti1.modes == 0)
    					audio.PlayOneShot(boing1, 0.7f);
						startmove = 0;
						totalpos = 0f;
						currentpos = currentpos+nextpos;
						nextpos = 0;
						lagijalan = 0;
						createperi();
					}
			}
	}
}
