// Stand-in for the book's content server, which can't be had here. Started as
//   server CONTENT_FOLDER --urls http://127.0.0.1:PORT
// it serves the folder's files under /Resources/, hands out reader IDs, and keeps in memory which
// pages each ID has reported. Any host name is answered (the reader reaches it through
// http_proxy); query strings are ignored.
using System.Collections.Concurrent;

string folder = Path.GetFullPath(args[0]);
var app = WebApplication.CreateBuilder(args[1..]).Build();
int lastId = 0;
var reported = new ConcurrentDictionary<string, ConcurrentDictionary<string, bool>>();

app.MapGet("/Resources/{name}", (string name) =>
{
	string path = Path.Combine(folder, Path.GetFileName(name));
	return File.Exists(path) ? Results.File(path, "application/octet-stream") : Results.NotFound();
});

app.MapGet("/aps_php/get-id.php", () => Interlocked.Increment(ref lastId).ToString());

// One flag per entry of save.txt, each followed by a comma: 1 where the ID has reported that
// page (pages count from 1), else 0.
app.MapGet("/aps_php/check-down-page.php", (string uid) =>
{
	var pages = reported.GetOrAdd(uid ?? "", _ => new());
	int count = File.ReadAllText(Path.Combine(folder, "save.txt")).Split(',', StringSplitOptions.RemoveEmptyEntries).Length;
	return string.Concat(Enumerable.Range(1, count).Select(page => pages.ContainsKey(page.ToString()) ? "1," : "0,"));
});

app.MapPost("/aps_php/check-page.php", (HttpRequest request) =>
{
	var form = request.Form;
	reported.GetOrAdd(form["uid"].ToString(), _ => new())[form["upage"].ToString()] = true;
	return "";
});

app.Run();
