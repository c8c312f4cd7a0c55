/*
 * Downloads one file into persistentDataPath. Start copies the URL, name and extension from coba's
 * static lempar fields, so those must be set before this object starts. Update waits for at least
 * 11 calls and a finished request, then writes the bytes. In the same frame it disposes the
 * request, clears coba.lanjut to release coba's wait, and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class coba2 : MonoBehaviour {
	private WWW www;
	private string url = "http://www.pages.example/Resources/halaman_000_001.jpg";
	private string tipefile;
	private string namafile;
	private int konter = 0;
	private int selesai = 0;
	private byte[] datas;
	
	void Start () {
		url = coba.lempar1;
		namafile = coba.lempar2;
		tipefile = coba.lempar3;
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
				print ("selesai "+konter);
				
				datas = www.bytes;
				var direktori = Application.persistentDataPath;
				FileInfo file = new FileInfo(direktori);
				file.Directory.Create(); // If the directory already exists, this method does nothing.
				
				// If the name resolves outside the folder, nothing is written, but selesai is
				// still set, so coba is released anyway.
				string tujuan = PathInside(direktori, namafile+tipefile);
				if (tujuan != null) File.WriteAllBytes(tujuan, datas);
				
				konter = 0;
				selesai = 1;
			}
		}
		if (selesai == 1) {
			www.Dispose();
			datas = null;
			print ("deleted");
			coba.lanjut = 0;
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
