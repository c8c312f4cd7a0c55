// Headless stand-in for the Unity engine and the phone: storage, network, input, clock and the
// device calls. WWW does real http (HttpClient honours http_proxy) and reads file:// URLs;
// PlayerPrefs live in a file beside persistentDataPath (set by PERSISTENT_DATA_PATH). What only a
// phone can do (play a movie, open a link, quit) prints one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.Json;
using SkiaSharp;

namespace UnityEngine
{
	public static class Application
	{
		static string data;

		// Read from the setting and created once, on first use; pages poll it every frame.
		public static string persistentDataPath
		{
			get
			{
				if (data != null) return data;
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "halaman", "files");
				data = Path.TrimEndingDirectorySeparator(Path.GetFullPath(path));
				Directory.CreateDirectory(data);
				return data;
			}
		}

		public static NetworkReachability internetReachability =>
			NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		// The scene is built at the end of this frame.
		public static void LoadLevel(string name) => Headless.loading = name;

		public static void OpenURL(string url) => Console.WriteLine("url " + url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			Headless.quitting = true;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> saved;
		static string Stored => Application.persistentDataPath + ".prefs";

		public static string GetString(string key)
		{
			Load();
			return saved.TryGetValue(key, out var value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Load();
			saved[key] = value;
			File.WriteAllText(Stored, JsonSerializer.Serialize(saved));
		}

		static void Load()
		{
			saved ??= File.Exists(Stored)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Stored))
				: new Dictionary<string, string>();
		}
	}

	public static class Input
	{
		internal static bool down, up;
		internal static KeyCode key;
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode code) => key == code;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public static class Time
	{
		public static float time;
		public static int frameCount;
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path) => Console.WriteLine("movie " + path);
	}

	public class TouchScreenKeyboard
	{
		public string text;
		public bool done;

		// The typed `type TEXT` fills the open keyboard and sets done.
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) =>
			Headless.keyboard = new TouchScreenKeyboard { text = text };
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
	}

	/// <summary>
	/// One request, finished by the time the constructor returns. A failure gives empty bytes.
	/// </summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient();
		readonly string url;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("file://"))
				{
					bytes = File.ReadAllBytes(url.Substring("file://".Length));
					return;
				}
				var reply = form == null ? http.GetAsync(url).Result : http.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				bytes = reply.IsSuccessStatusCode ? reply.Content.ReadAsByteArrayAsync().Result : new byte[0];
			}
			catch (Exception) { bytes = new byte[0]; }
		}

		public bool isDone => true;
		public byte[] bytes { get; }
		public string text => Encoding.UTF8.GetString(bytes);

		// Width and height read from the image; 0 when the bytes are not one.
		public Texture2D texture
		{
			get
			{
				var info = bytes.Length == 0 ? new SKImageInfo() : SKBitmap.DecodeBounds(bytes);
				return new Texture2D(info.Width, info.Height);
			}
		}

		public AudioClip audioClip => new AudioClip(Path.GetFileNameWithoutExtension(url.Split('?')[0]));

		public void Dispose() { }
	}
}
