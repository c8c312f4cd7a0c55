/*
 * Runs a startup sync that gets an ID, fetches three comma-separated lists and then downloads the
 * listed files one at a time. Start checks the network and fires the first requests as coroutines.
 * Update polls those requests every frame and moves through stages held in i, perlu, g and h. Each
 * download is handed off by writing the URL, name and extension into the static lempar fields,
 * cloning dummy, and waiting until lanjut is back at 0. Results and end state are published
 * through static fields such as progrespage, progresfile, bisadiklik and doneall.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.IO;
using System;

public class coba : MonoBehaviour {
	public string url = "http://www.pages.example/Resources/halaman_000_001.jpg"; 
	public string url2 = "http://www.pages.example/Resources/halaman_000_001.jpg"; 
	public string url3 = "http://www.pages.example/Resources/halaman_000_001.jpg";
	public string url4 = "http://www.pages.example/Resources/halaman_000_001.jpg";
	public string url5 = "http://www.pages.example/Resources/halaman_000_001.jpg";
	public string url6 = "http://www.pages.example/Resources/halaman_000_001.jpg";
	public string url7 = "http://www.pages.example/Resources/halaman_000_001.jpg";
	public string url8 = "http://www.pages.example/Resources/halaman_000_001.jpg";
	public int rrr = 1;
	public FileInfo file;
	public Texture2D bytes;
	public WWW www;
	public WWW www2;
	public WWW www3;
	public WWW www4;
	public WWW www5;
	public WWW www6;
	public WWW www7;
	public WWW www8;
	private string halaman;
	public static string namas = "";
	public static string word;
	public static string word2;
	public string word3;
	private int a = 0;
	private int b = 0;
	private int c = 0;
	private int d = 0;
	private int f = 0;
	private int h = 0;
	/// <summary>
	/// i is 1 while waiting for the ID reply, 2 once an ID is known, and 0 if the reply came back
	/// empty. j is the page index, o, p and q index the three extra-file passes, and m, n and r are
	/// their counts.
	/// </summary>
	private int i = 0;
	private int j = 0;
	private int k = 0;
	private int l = 0;
	private int m = 0;
	private int n = 0;
	private int o = 0;
	private int p = 0;
	private int q = 0;
	private int r = 0;
	/// <summary>
	/// perlu is 1 while the flag request is pending and 2 once it has been parsed.
	/// </summary>
	private int perlu = 0;

	private int panjang1 = 0;
	private int panjang2 = 0;

	private string ids = "";

	/// <summary>
	/// Detail-list fields split on every comma: the text before a field's first dot goes here, and
	/// the text from the dot on goes to ext2 at the same index.
	/// </summary>
	private string[] kal2 = new string[999999];
	/// <summary>
	/// One flag per page from the per-user list: "0" marks a page to fetch and "1" a page to skip.
	/// </summary>
	private string[] kal3 = new string[101];
	/// <summary>
	/// kal4, kal5, kal6 and kal7 are filled per 11-field detail record: kal7 from field 0, kal4
	/// (with ext3) from field 1, kal5 from field 7 and kal6 from field 8.
	/// </summary>
	private string[] kal4 = new string[999999];
	private string[] kal5 = new string[999999];
	private string[] kal6 = new string[999999];
	private string[] kal7 = new string[999999];
	/// <summary>
	/// Page names, taken from the text before the dot; ext1 holds each page's extension including
	/// the dot.
	/// </summary>
	public static string[] kal = new string[101];
	public static string[] ext1 = new string[101];
	private string[] ext2 = new string[999999];
	public static string[] ext3 = new string[999999];

	private int proses = 0;
	private int proses2 = 0;
	/// <summary>
	/// g is the stage: 1 once the flags are parsed, 2 once the page list is parsed, 3 once the
	/// detail list is parsed.
	/// </summary>
	public static int g = 0;
	public GameObject dummy;
	public static string lempar1;
	public static string lempar2;
	public static string lempar3;
	public static string lempar4;
	private Vector3 osp;
	/// <summary>
	/// lanjut is the handshake with the spawned downloader: it is set to 1 on spawn, and coba2 sets
	/// it back to 0 when its file is written.
	/// </summary>
	public static int lanjut = 0;

	private int skipthis;
	private int banyakperimeter;
	/// <summary>
	/// donlotperimeter is -1 until the details are parsed, 0 while extra files are pending, and 1
	/// when they are finished or skipped.
	/// </summary>
	public static int donlotperimeter = -1;
	private int sepi = 0;
	public static int selesaipage = 0;
	private int pertama = 0;
	public static int redonlot = 0;
	private int donlotsaya = 0;
	private int waittime = 0;

	private string filepath1;
	private string filepath2;
	public static int bisadiklik = 0;
	public static string gambardiklik = "";

	public static int doneall = 0;
	public static float pindahan = 0f;
	public static float progrespage = 0f;
	public static float progresfile = 0f;

	void Start()
	{
		// Only carrier data and local network count as online.
		bool cek=false;
		
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			cek=false;
		} else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
			cek=true;
		} else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			cek=true;
		}
		if (cek == true) {
			ids = PlayerPrefs.GetString ("ID");
			gantiid.s = "Your ID is "+ids;
			namas = ids;

			word = PlayerPrefs.GetString ("kalimat1");
			word2 = PlayerPrefs.GetString ("kalimat2");
			
			// With no stored ID, the ID request must finish before the list requests start.
			// pertama = 1 marks this as a first run, which later suppresses the update prompt.
			if ((ids == string.Empty)||(ids == null)) {
				gantitext.s = "Detecting ID...";
				StartCoroutine(donlotid(2));
				pertama = 1;
				i = 1;
			} else {
				gantitext.s = "Checking Files...";
				// StartCoroutine runs each coroutine up to its first yield, so www, www2 and www4
				// are assigned before Update first polls isDone.
				StartCoroutine(donlot1(2));
				StartCoroutine(donlot2(2));
				i = 2;
				perlu = 1;
				StartCoroutine(donlotperlu(2));
			}
		} else {
			// Offline, j and panjang1 are both 0, so setting donlotperimeter to 1 sends Update
			// straight to its final branch.
			doneall = 1;
			donlotperimeter = 1;
		}
	}
	
	IEnumerator donlot1(float waitTime)
	{
		// The request coroutines only create a WWW, store it in a field and wait on it; Update
		// reads each result by polling isDone.
		url = "http://files.example/Resources/save.txt";
		www = new WWW(url);
		yield return www;
	}
	
	IEnumerator donlot2(float waitTime)
	{
		url5 = "http://files.example/Resources/save2.txt";
		www2 = new WWW(url5);
		yield return www2;
	}

	IEnumerator donlotperlu(float waitTime)
	{
		url4 = "http://files.example/aps_php/check-down-page.php?uid="+ids;
		www4 = new WWW(url4);
		yield return www4;
	}

	IEnumerator donlotid(float waitTime)
	{
		url7 = "http://files.example/aps_php/get-id.php"; 
		www5 = new WWW(url7);
		yield return www5;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit(); 

		// No ID came back: nothing is stored, and the reader opens with the stored files as with
		// no network.
		if ((i == 1)&&(www5.isDone)&&(www5.text == string.Empty)) {
			i = 0;
			donlotperimeter = 1;
		}

		// This runs after the empty-reply check above, which sets i to 0, so an empty reply is
		// never stored as the ID.
		if ((i == 1)&&(www5.isDone)) {
			i = 2;
			PlayerPrefs.SetString("ID", www5.text);
			ids = www5.text;
			namas = ids;

			print ("id "+ids);
			gantiid.s = "Your ID is "+ids;
			gantitext.s = "Checking Files...";
			StartCoroutine(donlot1(2));
			StartCoroutine(donlot2(2));
			StartCoroutine(donlotperlu(2));
			perlu = 1;
		}

		// Splits the reply on commas into kal3 and counts the "0" flags among the first 50 as
		// panjang2. For "0,1,0," kal3 becomes 0,1,0 and panjang2 becomes 2. Text after the last
		// comma goes into kal3 but is not counted.
		if ((perlu == 1)&&(i == 2)&&(www4.isDone)) {
			perlu = 2;
			word3 = www4.text;
			print ("perlu "+word3);
			b = word3.Length;
			c = 0;
			a = 0;
			while (a < b) {
				if (word3[a].ToString() == ",") {
					if ((kal3[c] == "0")&&(c < 50)) panjang2 = panjang2 + 1;
					c++;
				} else {
					kal3[c] = kal3[c] + word3[a].ToString();
				}
				a++;
			}
			c = 0;

			// On a returning run with more than 30 pages to fetch, g stays 0, so the parsing and
			// download stages below don't run, and the user is offered a choice instead.
			if ((panjang2 > 30)&&(pertama == 0)) {
				bisadiklik = 1;
				doneall = 1;
				gantiid.s = "Touch here to continue without updating";
				komentator.s = "Touch here to update";
			} else {
				g = 1;
			}

			// With nothing flagged, skipthis routes Update to the final branch.
			if (panjang2 == 0) skipthis = 1;
		}

		//nama halaman
		if ((g == 1)&&(ids != null)&&(ids != string.Empty)&&(skipthis == 0)&&(www.isDone)) {
			halaman = www.text;
			print( "halaman "+halaman);

			// Only non-empty text overwrites the saved copy.
			if ((halaman != string.Empty)&&(halaman != null)) PlayerPrefs.SetString("kalimat1", www.text);

			word = www.text;
			b = word.Length;
			a = 0;

			while (a < b) {
				if (word[a].ToString() == ".") {
					sepi = 1;
					ext1[c] = ext1[c] + word[a].ToString();
				} else {
					if (sepi == 1) {
					if (word[a].ToString() == ",") {
							if (kal[c] != string.Empty) panjang1 = panjang1 + 1;
							c++;
							sepi = 0;
							a++;
							continue;
						}
					}
					if (sepi == 1) {
					if (word[a].ToString() != ",") ext1[c] = ext1[c] + word[a].ToString();
					}
					if (sepi == 0) kal[c] = kal[c] + word[a].ToString();
				}
				a++;
			}

			sepi = 0;
			c = 0;

			g = 2;

			gantitext.s = "Checking Pages...";
		}

		//nama perimeter
		if ((h == 0)&&(ids != null)&&(ids != string.Empty)&&(g == 2)&&(skipthis == 0)) {
			gantitext.s = "Checking Details...";
			if (www2.isDone) {
				string daftarperimeter = www2.text;
				print( "perimeter "+daftarperimeter);

				word2 = www2.text;

				d = word2.Length;
				a = 0;
				while (a < d) {
					if (word2[a].ToString() == ".") {
						sepi = 1;
						ext2[c] = ext2[c] + word2[a].ToString();
					} else if (word2[a].ToString() == ",") {
							c++;
							sepi = 0;
							f++;
					} else if (sepi == 0) {
							kal2[c] = kal2[c] + word2[a].ToString();
					} else if (sepi == 1) {
							ext2[c] = ext2[c] + word2[a].ToString();
					}
					a = a + 1;
				}

				// Records are 11 fields long and f counts the commas, so there are f + 1 fields.
				// For example, 22 commas give 23 fields, and 23 / 11 = 2 records; a trailing
				// partial record is dropped.
				banyakperimeter = (f+1)/11;
				m = 0; n = 0; o = 0; p = 0; q = 0; r = 0; k = 0;

				// Every record adds one kal7/kal4 entry. Field 7 is added only when present, and
				// field 8 only when it starts with 'v'. l then steps 11 fields to the next record.
				while (k < banyakperimeter) {
					kal7[m] = kal2[l];
					kal4[m] = kal2[l+1];
					ext3[m] = ext2[l+1];
					m++;

					if (kal2[l+7] != null) {
						kal5[n] = kal2[l+7];
						n++;
					}

					if (kal2[l+8] != null) {
						if (kal2[l+8][0].ToString() == "v") {
							kal6[r] = kal2[l+8];
							r++; 
						}
					}
					
					l = l + 11;
					k++;
				}
				c = 0;

				h = 1;
				g = 3;

				donlotperimeter = 0;

				if ((daftarperimeter != string.Empty)&&(daftarperimeter != null)) PlayerPrefs.SetString("kalimat2", www2.text);
				gantitext.s = "Checking Details Done...";
			}
		}

		//donlot page
		if ((g == 3)&&(h == 1)&&(j < panjang1)&&(skipthis == 0)) {
			// The static lempar fields must be set before Instantiate, because a downloader such
			// as coba2 reads them in its Start.
			if ((proses == 0)&&(kal3[j] == "0")&&(kal[j] != string.Empty)) {
				lempar3 = ext1[j];
				lempar2 = kal[j];
				lempar1 = "http://files.example/Resources/"+lempar2+lempar3;
				
				osp = new Vector3(0f, 30f, 1f);
				Instantiate(dummy, osp, Quaternion.identity);
				
				proses = 1;
				lanjut = 1;
				gantitext.s = "Downloading Page "+j+"/"+panjang1;
			} else if (proses == 0) {
				if ((kal3[j] == "1")||(kal3[j] == null)||(kal[j] == string.Empty)||(kal[j] == null)) {
					j++;
					proses = 0;
				}
			}

			if (proses == 1) {
				if (lanjut == 0) {
					// A non-empty saved file is reported with the 1-based page number j + 1. A
					// name that resolves outside persistentDataPath gives null and skips the
					// report.
					string simpanan = PathInside(Application.persistentDataPath, lempar2 + lempar3);
					if (simpanan != null) {
						if((System.IO.File.Exists(simpanan))&&(File.ReadAllBytes(simpanan).Length != 0)){
							url = "http://files.example/aps_php/check-page.php?";
							WWWForm form = new WWWForm();
							form.AddField("uid",ids);
							form.AddField("upage",(j+1).ToString());
							WWW www = new WWW(url, form);
							StartCoroutine(WaitForRequest(www));
						}
					}
					j = j + 1;
					proses = 0;
					// For example, with panjang1 = 4, after the third page j = 3 and progrespage =
					// 0.75.
					progrespage = (float)j / panjang1;
				}
			}

		} else if (((j >= panjang1) && (donlotperimeter == 0))||(redonlot == 1)) {
			gantitext.s = "Downloading other files. This may take a few minutes...";
			selesaipage = 1;
			progresfile = (float)o / m;

			if (o < m) {
				if (donlotsaya == 0) {
					if (redonlot == 0) {
						// A kal4 file qualifies only if its record's field 0 equals a page number
						// from 1 to 50 whose flag is "0"; for example, kal7[o] = "3" matches
						// kal3[2]. The loop's i is local and leaves the field i untouched.
						for (int i = 0; i < 50; i++) {
							if ((kal7[o] == (i + 1).ToString())&&(kal3[i] == "0")&&(donlotsaya == 0)) {
								donlotsaya = 1;	
							}
						}
					} else if (redonlot == 1) {
						donlotsaya = 1;	
					}
				}

				if ((o < m)&&(proses2 == 0)&&(kal4[o] != string.Empty)&&(kal4[o] != null)&&(donlotperimeter == 0)&&(donlotsaya == 1)) {
					lempar3 = ext3[o];
					lempar2 = kal4[o];
					
					lempar1 = "http://files.example/Resources/"+lempar2+lempar3+"?p=13457889";

					osp = new Vector3(0f, 30f, 1f);
					Instantiate(dummy, osp, Quaternion.identity);

					proses2 = 1;
					lanjut = 1;
					waittime = 1; 
				} else if ((kal4[o] == string.Empty)||(kal4[o] == null)||(donlotsaya == 0)) {
						o = o + 1;
						proses2 = 0;
				}

				// waittime counts frames since the request started. After 6000 frames the pass
				// clears lanjut itself and moves on without waiting further.
				if (proses2 == 1) {
					if (waittime > 0) {
						waittime = waittime + 1;
						if (waittime > 6000) {
							lanjut = 0;
							print ("aburpt decay");
						}
					}

					if (lanjut == 0) {
						o = o + 1;
						proses2 = 0;
						donlotsaya = 0;
					}
				}
			}

			if ((o >= m)&&(p < n)) {
				if ((p < n)&&(proses2 == 0)&&(kal5[p] != string.Empty)&&(kal5[p] != null)&&(donlotperimeter == 0)) {
					lempar3 = ".mp3";
					lempar2 = kal5[p];
					
					lempar1 = "http://files.example/Resources/"+lempar2+lempar3;

					print ("donlot perimeter "+lempar2);
					
					osp = new Vector3(0f, 30f, 1f);
					Instantiate(dummy, osp, Quaternion.identity);
					
					proses2 = 1;
					lanjut = 1;
				} else if ((kal5[p] == string.Empty)||(kal5[p] == null)) {
						p = p + 1;
						proses2 = 0;
				}

				if (proses2 == 1) {
					if (lanjut == 0) {
						p = p + 1;
						proses2 = 0;
					}
				}
			}
	
			if ((o >= m)&&(p >= n)) {
				if ((q < r)&&(proses2 == 0)&&(kal6[q] != string.Empty)&&(kal6[q] != null)&&(donlotperimeter == 0)) {
					lempar3 = ".mp4";
					lempar2 = kal6[q];
					
					lempar1 = "http://files.example/Resources/"+lempar2+lempar3;
					
					osp = new Vector3(0f, 30f, 1f);
					Instantiate(dummy, osp, Quaternion.identity);
					
					proses2 = 1;
					lanjut = 1;
				} else if ((kal6[q] == string.Empty)||(kal6[q] == null)) {
						q = q + 1;
						proses2 = 0;
				}
				
				if (proses2 == 1) {
					if (lanjut == 0) {
						q = q + 1;
						proses2 = 0;
					}
				}
			}

			// With all three passes done, setting donlotperimeter to 1 leads to the final branch.
			if ((o >= m)&&(p >= n)&&(q >= r))
			{
				donlotperimeter = 1;
				redonlot = 0;
			}
		} else if (((j >= panjang1) && (donlotperimeter == 1))||(skipthis == 1)) {
			gantitext.s = string.Empty;
			gantiid.s = string.Empty;
			doneall = 1;
			progrespage = 1;
			redonlot = 0;
		}
		if (Time.frameCount % 30 == 0) {
			System.GC.Collect();
		}
	}
	/// <summary>
	/// Lets the check-page post complete in the background, while Update has already moved on to
	/// the next page.
	/// </summary>
	IEnumerator WaitForRequest(WWW www)
	{	
		yield return www;
	}

	/// <summary>
	/// Returns the absolute path of name under baseDir, or null if it resolves anywhere else. The
	/// trailing separator stops "/d2" from passing for "/d". With base "/d", "a.jpg" gives
	/// "/d/a.jpg" and "../x.jpg" gives null. The ordinal comparison is case-sensitive.
	/// </summary>
	private static string PathInside(string baseDir, string name)
	{
		string root = Path.GetFullPath(baseDir);
		string full = Path.GetFullPath(Path.Combine(root, name));
		string prefix = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
		return full.StartsWith(prefix, StringComparison.Ordinal) ? full : null;
	}

}
