/*
 * Does the same download and save as coba2, but takes its URL, name and extension from
 * mainscript.lempar1 to lempar3 and signals nothing back. It waits for at least 11 Update calls
 * and a finished request. It then writes into persistentDataPath, and in the same frame disposes
 * the request and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class coba3 : MonoBehaviour {
	private WWW www;
	private string url = "http://www.pages.example/Resources/halaman_000_001.jpg";
	private string tipefile;
	private string namafile;
	private int konter = 0;
	private int selesai = 0;
	private byte[] datas;
	
	void Start () {
		url = mainscript.lempar1;
		namafile = mainscript.lempar2;
		tipefile = mainscript.lempar3;
		StartCoroutine(donlot(2));
	}
	
	IEnumerator donlot(float waitTime)
	{
		www = new WWW(url);
		print ("created url="+url);
		yield return www;
	}
	
	void Update () {
		if (selesai == 0) {
			konter = konter + 1;
			
			if ((konter > 10)&&(www.isDone)) {
				datas = www.bytes;
				var direktori = Application.persistentDataPath;
				FileInfo file = new FileInfo(direktori);
				file.Directory.Create(); // If the directory already exists, this method does nothing.
				
				// A name that resolves outside persistentDataPath skips the write, but the object
				// still finishes and is destroyed.
				string tujuan = PathInside(direktori, namafile+tipefile);
				if (tujuan != null) File.WriteAllBytes(tujuan, datas);
	
				konter = 0;
				selesai = 1;
			}
		}
		if (selesai == 1) {
			print ("done="+url);
			www.Dispose();
			datas = null;
			Destroy(gameObject);
		}
	}

	private static string PathInside(string baseDir, string name)
	{
		string root = Path.GetFullPath(baseDir);
		string full = Path.GetFullPath(Path.Combine(root, name));
		string prefix = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
		return full.StartsWith(prefix, System.StringComparison.Ordinal) ? full : null;
	}
}
