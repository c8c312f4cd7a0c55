using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// One test's world: a content folder it writes, the server stand-in on a free loopback port, and
/// a data folder for the reader, which runs as the built start with typed touches.
/// </summary>
sealed class Book : IDisposable
{
	// Pages a.jpg 8x6, b.png 4x3, c.jpg 2x2. Page 1 has a narrated picture at the hotspot, a jump
	// to page 3, a video and a link; page 2 a picture opened at 300,200.
	public const string Pages = "a.jpg,b.png,c.jpg,";
	public const string Records = "1,p.jpg,400,200,140,100,,n1,,0,0," + "1,,100,300,100,100,3,,,0,0,"
		+ "1,,700,100,100,100,,,v1,0,0," + "1,,300,400,100,100,,,http://www.example.com/a.b/c.html,0,0,"
		+ "2,q.png,500,100,100,100,,,,300,200,";
	public const string Open = "wait 200\ntap pindahscene\nwait 50\n";

	static readonly string Bin = AppContext.BaseDirectory.Replace("/tests/bin/", "/{0}/bin/");
	public readonly string Root = Path.Combine(Path.GetTempPath(), "book" + Guid.NewGuid().ToString("N"));
	public string Content => Path.Combine(Root, "content");
	public string Data => Path.Combine(Root, "data", "files");
	readonly Process server;
	readonly string address;

	public Book(string pages = Pages, string records = Records)
	{
		Directory.CreateDirectory(Content);
		Write("save.txt", System.Text.Encoding.UTF8.GetBytes(pages));
		Write("save2.txt", System.Text.Encoding.UTF8.GetBytes(records));
		Write("a.jpg", Image(8, 6));
		Write("b.png", Image(4, 3));
		Write("c.jpg", Image(2, 2));
		Write("p.jpg", Image(6, 5));
		Write("q.png", Image(3, 7));
		Write("n1.mp3", new byte[] { 1, 2, 3 });
		Write("v1.mp4", new byte[] { 4, 5, 6 });
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		server = Start("dotnet", string.Format(Bin, "stubs/server") + "server.dll", Content, "--urls", address);
		server.BeginOutputReadLine();
		server.BeginErrorReadLine();
		for (int tries = 0; ; tries++)
		{
			try { Ask("/aps_php/check-down-page.php?uid=none"); break; }
			catch (HttpRequestException) when (tries < 100) { Thread.Sleep(200); }
		}
	}

	public void Write(string name, byte[] bytes) => File.WriteAllBytes(Path.Combine(Content, name), bytes);

	/// <summary>Runs the reader once with these typed touches and returns what it printed.</summary>
	public string Run(string touches, bool offline = false)
	{
		string dll = string.Format(Bin, "example") + "example.dll";
		var reader = offline ? Start("unshare", "-n", "dotnet", dll) : Start("dotnet", dll);
		reader.StandardInput.Write(touches);
		reader.StandardInput.Close();
		var printed = reader.StandardOutput.ReadToEndAsync();
		Assert.True(reader.WaitForExit(120000), "the reader did not end");
		return printed.Result;
	}

	Process Start(string program, params string[] args)
	{
		var start = new ProcessStartInfo(program, args)
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
		};
		start.Environment["http_proxy"] = address;
		start.Environment["PERSISTENT_DATA_PATH"] = Data;
		return Process.Start(start);
	}

	public string Ask(string path)
	{
		using var http = new HttpClient();
		return http.GetStringAsync(address + path).GetAwaiter().GetResult();
	}

	public void Report(string uid, int page)
	{
		using var http = new HttpClient();
		var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["uid"] = uid, ["upage"] = page.ToString() });
		http.PostAsync(address + "/aps_php/check-page.php", form).Result.EnsureSuccessStatusCode();
	}

	public bool Stored(string name) => File.Exists(Path.Combine(Data, name));

	/// <summary>The show lines of objects of that name, in the order printed.</summary>
	public static string[] Shown(string printed, string name) =>
		printed.Split('\n').Where(line => line.StartsWith(name + " (")).ToArray();

	/// <summary>An uncompressed BMP of that size; the reader reads its size whatever the name's extension.</summary>
	public static byte[] Image(int width, int height)
	{
		int row = (width * 3 + 3) / 4 * 4;
		var bytes = new MemoryStream();
		var w = new BinaryWriter(bytes);
		w.Write((byte)'B'); w.Write((byte)'M'); w.Write(54 + row * height); w.Write(0); w.Write(54);
		w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write((short)24);
		w.Write(new byte[24]);
		w.Write(Enumerable.Repeat((byte)255, row * height).ToArray());
		return bytes.ToArray();
	}

	public void Dispose()
	{
		server.Kill(true);
		server.WaitForExit();
		Directory.Delete(Root, true);
	}
}
