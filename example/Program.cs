// The start: does Unity's part as host. It builds the first scene and the scene `halaman` from the
// real scripts of src/ (art and sounds are blank placeholders), links the prefabs, and runs the
// engine stand-in's frames with the typed touches read from standard input.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Both builders are registered before Run, because Run calls the first one straight from the
	/// scene table and Application.LoadLevel("halaman") is looked up in that same table at the end
	/// of a frame; a name missing there throws KeyNotFoundException.
	/// </summary>
	static void Main()
	{
		Headless.Scene("awal", FirstScene);
		Headless.Scene("halaman", Halaman);
		Headless.Run("awal", Console.In);
	}

	static void FirstScene()
	{
		// Passing true makes this a prefab: it never joins the live list, so it gets no Start or
		// Update and is reachable only through coba's dummy field.
		var dummy = new GameObject("dummy", true);
		dummy.AddComponent<coba2>();
		Put("coba", 0f, 0f).AddComponent<coba>().dummy = dummy;
		Label("gantitext", -3f).AddComponent<gantitext>();
		Label("gantiid", -4f).AddComponent<gantiid>();
		Label("gantiids", 6f).AddComponent<gantiids>();
		Label("komentator", -5f).AddComponent<komentator>();
		var start = Put("pindahscene", 0f, -1f);
		start.AddComponent<SpriteRenderer>();
		// Art gives tibatibamuncul the sprites mulai-biru and mulai-ungu; the tests read this
		// button's alpha to see it appear.
		Art(start.AddComponent<tibatibamuncul>(), "mulai");
		start.AddComponent<pindahscene>();
		Put("redonlot", 6f, -6f).AddComponent<redonlot>();
		Label("munculkeyboard", 5f).AddComponent<munculkeyboard>();
		Put("videoscript", 0f, 0f).AddComponent<videoscript>();
	}

	static void Halaman()
	{
		var popup = new GameObject("gambar", true);
		popup.AddComponent<gantigambar>();
		// The plain Renderer goes in before the SpriteRenderer, so GetComponent<Renderer>, which
		// returns the first match in added order, finds this one; each clone makes a material of
		// its own.
		popup.AddComponent<Renderer>();
		popup.AddComponent<tutupaku>();
		popup.AddComponent<SpriteRenderer>().sprite = new Sprite("abuabu", 1f, 1f);
		var hotspot = new GameObject("hotspot", true);
		hotspot.AddComponent<perimeters>().pm = popup;
		hotspot.AddComponent<SpriteRenderer>().sprite = new Sprite("kotak", 1f, 1f);
		hotspot.AddComponent<AudioSource>();
		var page = new GameObject("page", true);
		page.AddComponent<gantipage>();
		page.AddComponent<Renderer>();

		var camera = Put("kamera", 0f, 0f);
		var main = camera.AddComponent<mainscript>();
		main.pm = hotspot;
		main.pages = page;
		main.boing1 = new AudioClip("klik");
		camera.AddComponent<AudioSource>();
		// Button names each object after its type, so these are tapped as nextbutton, prevbutton,
		// startbutton and lastbutton, all on the row at y -6.
		Button<nextbutton>(4f).boing1 = new AudioClip("next");
		Button<prevbutton>(-4f).boing1 = new AudioClip("prev");
		Button<startbutton>(-6f).boing1 = new AudioClip("first");
		Button<lastbutton>(6f).boing1 = new AudioClip("last");
		Art(Sprited("ganti1", -6f, 6f).AddComponent<ganti1>(), "suara");
		Art(Sprited("ganti2", -4f, 6f).AddComponent<ganti2>(), "musik");
		Art(Sprited("tutupprogram", 9f, 6f).AddComponent<tutupprogram>(), "keluar");
		// pindah and pindah2 start at y 30; the tests see pindah at 0 while the exit panel is
		// open.
		Sprited("pindah", 0f, 30f).AddComponent<pindah>();
		Art(Sprited("gakjadi", -2f, 30f).AddComponent<gakjadi>(), "batal");
		Art(Sprited("tutups", 2f, 30f).AddComponent<tutups>(), "tutup");
		Sprited("bukasetting", 7f, 6f).AddComponent<bukasetting>();
		Sprited("pindah2", 0f, 30f).AddComponent<pindah2>();
		var retry = new GameObject("dummy", true);
		retry.AddComponent<coba3>();
		Sprited("pindahgagaldonlot", 0f, -10f).AddComponent<pindahgagaldonlot>().dummy = retry;
		Label("gantitext", 5f).AddComponent<gantitext>();
		Label("munculkeyboard", 6f).AddComponent<munculkeyboard>();
		Sprited("transparan", 0f, -6f).AddComponent<transparan>();
		Sprited("transparan2", 0f, 6f).AddComponent<transparan2>();
		Sprited("posisigem", 0f, 4f).AddComponent<posisigem>();
		var status = Sprited("showstatus", 0f, -5f);
		// The 1 by 1 sprite Sprited made is replaced by a 2.5 by 1.5 one, and the tests expect
		// panjang=2.5 and lebar=1.5 printed.
		status.GetComponent<SpriteRenderer>().sprite = new Sprite("status", 2.5f, 1.5f);
		status.AddComponent<showstatus>();
	}

	static GameObject Put(string name, float x, float y)
	{
		var thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, 0f);
		return thing;
	}

	static GameObject Label(string name, float y)
	{
		var label = Put(name, 0f, y);
		label.AddComponent<TextMesh>();
		return label;
	}

	static GameObject Sprited(string name, float x, float y)
	{
		var thing = Put(name, x, y);
		thing.AddComponent<SpriteRenderer>().sprite = new Sprite(name, 1f, 1f);
		return thing;
	}

	/// <summary>
	/// Button&lt;nextbutton&gt;(4f) yields the object nextbutton at (4, -6, 0) with a sprite of
	/// that name and an AudioSource, and returns its nextbutton component.
	/// </summary>
	static T Button<T>(float x) where T : Component
	{
		var button = Sprited(typeof(T).Name, x, -6f);
		button.AddComponent<AudioSource>();
		return button.AddComponent<T>();
	}

	// The two looks of a button: biru at rest, ungu pressed or on.
	static void Art(dynamic button, string name)
	{
		// Binding is dynamic, so a component without these members fails only at run time; "suara"
		// gives suara-biru and suara-ungu.
		button.biru = new Sprite(name + "-biru", 1f, 1f);
		button.ungu = new Sprite(name + "-ungu", 1f, 1f);
	}
}
