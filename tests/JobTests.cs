/*
 * Each test builds a fresh Book, with its own content folder, server process and data folder, runs
 * the reader's start once or more with typed touches, and checks what it printed, the files stored
 * or the server's answers. Runs in one Book share the data folder and the server's memory, so a
 * later run finds the ID, name and files an earlier one left.
 */
using System.Globalization;

/// <summary>One test a job of the reader, each through the start as a user runs it.</summary>
public class JobTests
{
	/// <summary>
	/// Keeps what follows " text " in the last show line of that name, quotes included; with no
	/// such line Last throws.
	/// </summary>
	static string Text(string printed, string name) => Book.Shown(printed, name).Last().Split(" text ")[1];
	/// <summary>
	/// Reads the second coordinate, so "pindah (0, 30, 0) sprite pindah alpha 1" gives 30, in the
	/// invariant culture show prints with.
	/// </summary>
	static float Y(string line) => float.Parse(line.Split(" (")[1].Split(", ")[1], CultureInfo.InvariantCulture);

	[Fact]
	public void FirstOnlineStartSavesTheIdAndLaterStartsReuseIt()
	{
		using var book = new Book();
		var first = book.Run("wait 2\nshow\n");
		Assert.Equal("\"Your ID is 1\"", Text(first, "gantiid"));
		Assert.Equal("\"1\"", Text(first, "gantiids"));
		// The second run shows ID 1 again and a direct ask then gets 2, so that run asked the
		// server for no new ID.
		Assert.Equal("\"Your ID is 1\"", Text(book.Run("wait 2\nshow\n"), "gantiid"));
		Assert.Equal("2", book.Ask("/aps_php/get-id.php"));
	}

	[Fact]
	public void SyncDownloadsEachPageFlaggedZeroAndReportsIt()
	{
		using var book = new Book();
		// With page 2 reported for ID 1 the server answers 0,1,0, so only a.jpg and c.jpg are
		// fetched, after which all three read 1.
		book.Report("1", 2);
		var printed = book.Run("wait 5\nshow\nwait 200\nshow\n");
		Assert.Equal("\"Downloading Page 0/3\"", Book.Shown(printed, "gantitext")[0].Split(" text ")[1]);
		Assert.Equal("\"\"", Text(printed, "gantitext"));
		Assert.Equal(File.ReadAllBytes(Path.Combine(book.Content, "a.jpg")), File.ReadAllBytes(Path.Combine(book.Data, "a.jpg")));
		Assert.True(book.Stored("c.jpg"));
		Assert.False(book.Stored("b.png"));
		Assert.Equal("1,1,1,", book.Ask("/aps_php/check-down-page.php?uid=1"));
	}

	[Fact]
	public void RecordFilesNarrationAndVideosFollowAndRedownloadTakesEveryRecord()
	{
		using var book = new Book();
		book.Report("1", 1);
		// Page 1 is reported beforehand, so its p.jpg, n1.mp3 and v1.mp4 arrive only if the
		// redownload tap fetches every record.
		book.Run("tap redonlot\nwait 200\n");
		foreach (var name in new[] { "p.jpg", "q.png", "n1.mp3", "v1.mp4" }) Assert.True(book.Stored(name), name);
	}

	[Fact]
	public void OverThirtyPagesOnALaterStartAskBeforeUpdating()
	{
		// Thirty-one page names with no files behind them and no records; only the later run asks
		// first, and tapping komentator starts the update.
		using var book = new Book(string.Concat(Enumerable.Range(1, 31).Select(n => "x" + n + ".jpg,")), "");
		var first = book.Run("wait 3\nshow\nwait 450\n");
		Assert.Equal("\"\"", Text(first, "komentator"));
		var later = book.Run("wait 3\nshow\ntap komentator\nwait 3\nshow\n");
		var asked = Book.Shown(later, "gantiid")[0];
		Assert.EndsWith("\"Touch here to continue without updating\"", asked);
		Assert.EndsWith("\"Touch here to update\"", Book.Shown(later, "komentator")[0]);
		Assert.Equal("\"Updating\"", Text(later, "gantiid"));
		Assert.Equal("\"Downloading Page 0/31\"", Text(later, "gantitext"));
		Assert.Single(Book.Shown(book.Run("wait 3\ntap pindahscene\nwait 2\nshow\n"), "kamera"));
	}

	[Fact]
	public void OfflineStartOpensWithTheStoredFiles()
	{
		using var book = new Book();
		book.Run("wait 200\n");
		// The second run has no network through unshare -n, so page 1's 8 by 6 size and four
		// hotspot clones come from the first run's files.
		var printed = book.Run("wait 1\nshow\ntap pindahscene\nwait 30\nshow\n", offline: true);
		Assert.EndsWith("alpha 1", Book.Shown(printed, "pindahscene")[0]);
		Assert.EndsWith("texture 8x6", Book.Shown(printed, "hal1")[0]);
		Assert.Equal(4, Book.Shown(printed, "hotspot(Clone)").Length);
	}

	[Fact]
	public void StartButtonShowsWhenDoneAndOpensHalaman()
	{
		using var book = new Book();
		// One frame in, the start button is at alpha 0 and its tap loads nothing; after 200 frames
		// it reads 1 and the tap loads halaman.
		var printed = book.Run("wait 1\ntap pindahscene\nwait 1\nshow\nwait 200\nshow\ntap pindahscene\nwait 1\nshow\n");
		var button = Book.Shown(printed, "pindahscene");
		Assert.EndsWith("alpha 0", button[0]);
		Assert.EndsWith("alpha 1", button[1]);
		Assert.Single(Book.Shown(printed, "kamera"));
	}

	[Fact]
	public void EscapeQuits()
	{
		using var book = new Book();
		// Escape quits within its one frame and Run stops reading, so the show never prints.
		Assert.EndsWith("\nquit\n", book.Run("wait 1\nkey escape\nshow\n"));
	}

	[Fact]
	public void NameIsSavedAndGreets()
	{
		using var book = new Book();
		// The greeting uses the ID until a name is typed into the open keyboard; a fresh run
		// greets by the saved name.
		var printed = book.Run(Book.Open + "show\ntap munculkeyboard\ntype Sari\nwait 1\nshow\n");
		Assert.Equal("\"Halo, 1\"", Book.Shown(printed, "gantitext")[0].Split(" text ")[1]);
		Assert.Equal("\"Sari\"", Text(printed, "munculkeyboard"));
		Assert.Equal("\"Halo, Sari\"", Text(printed, "gantitext"));
		Assert.Equal("\"Halo, Sari\"", Text(book.Run(Book.Open + "show\n"), "gantitext"));
	}

	[Fact]
	public void IntroVideoPlaysFromStorage()
	{
		using var book = new Book();
		Assert.Contains("movie file:///" + book.Data + "/video1.mp4\n", book.Run("wait 1\n"));
	}

	[Fact]
	public void PagesTurnInAndKeepImagesOnlyNearTheCurrentPage()
	{
		using var book = new Book();
		// Pages stand 28 apart on x; after lastbutton page 3 gets c.jpg's 2 by 2 and page 1 drops
		// its texture.
		var printed = book.Run(Book.Open + "show\ntap lastbutton\nwait 60\nshow\n");
		string[] first = Book.Shown(printed, "hal1"), third = Book.Shown(printed, "hal3");
		Assert.Equal("hal1 (0, 0, 4) texture 8x6", first[0]);
		Assert.EndsWith("texture 4x3", Book.Shown(printed, "hal2")[0]);
		Assert.Equal("hal3 (56, 0, 4)", third[0]);
		Assert.Equal("hal1 (0, 0, 4)", first[1]);
		Assert.EndsWith("texture 2x2", third[1]);
	}

	[Fact]
	public void SwipesAndButtonsMoveBetweenPagesWithTheClickSoundUnlessMuted()
	{
		using var book = new Book();
		// Camera x after each step: 28, 56, 28, 0, 56, then after muting 28 and 28; only the five
		// moves before muting give a klik.
		var printed = book.Run(Book.Open + "swipe left\nwait 20\nshow\ntap nextbutton\nwait 40\nshow\ntap prevbutton\nwait 40\nshow\n"
			+ "tap startbutton\nwait 20\nshow\ntap lastbutton\nwait 20\nshow\ntap ganti1\nswipe right\nwait 20\nshow\ntap ganti2\nshow\n");
		var camera = Book.Shown(printed, "kamera").Select(line => line.Split(' ')[1]);
		Assert.Equal(new[] { "(28,", "(56,", "(28,", "(0,", "(56,", "(28,", "(28," }, camera);
		var lines = printed.Split('\n');
		Assert.Equal(5, lines.Count(line => line == "sound klik"));
		Assert.Equal(new[] { "sound next", "sound prev", "sound first", "sound last" }, lines.Where(line => line.StartsWith("sound ") && line != "sound klik"));
		Assert.EndsWith("sprite musik-ungu alpha 1", Book.Shown(printed, "ganti2").Last());
	}

	[Fact]
	public void HotspotsPlayVideoOpenLinkShowPictureAndJumpAfterTheNarration()
	{
		using var book = new Book();
		// Clones follow record order: third plays v1, fourth opens the link, first shows p.jpg
		// with narration, second jumps to page 3 at x 56.
		var printed = book.Run(Book.Open + "tap hotspot(Clone) 3\ntap hotspot(Clone) 4\ntap hotspot(Clone) 1\nwait 30\nshow\n"
			+ "tap gambar(Clone)\nwait 15\ntap hotspot(Clone) 2\nwait 20\nshow\n");
		Assert.Contains("\nmovie file:///" + book.Data + "/v1.mp4\n", printed);
		Assert.Contains("\nurl http://www.example.com/a.b/c.html\n", printed);
		Assert.Contains("\nsound n1\n", printed);
		Assert.Single(Book.Shown(printed, "gambar(Clone)"));
		Assert.StartsWith("kamera (56,", Book.Shown(printed, "kamera").Last());
	}

	[Fact]
	public void PicturePopupDragsAndClosesByTapSwipeOrPageMove()
	{
		using var book = new Book();
		// All three popup lines come before the first close: open at alpha 0.6 with p.jpg's 6 by
		// 5, raised by swipe up, lowered by swipes down.
		var printed = book.Run(Book.Open + "tap hotspot(Clone)\nwait 25\nshow\nswipe up\nshow\nswipe down\nswipe down\nshow\n"
			+ "tap gambar(Clone)\nwait 15\nshow\ntap hotspot(Clone)\nwait 25\nswipe left\nwait 15\nshow\n"
			+ "tap hotspot(Clone)\nwait 25\ntap nextbutton\nwait 2\nshow\n");
		var popup = Book.Shown(printed, "gambar(Clone)");
		Assert.Equal(3, popup.Length);
		Assert.EndsWith("alpha 0.6 texture 6x5", popup[0]);
		Assert.True(Y(popup[1]) > Y(popup[0]));
		Assert.True(Y(popup[2]) < Y(popup[1]));
		Assert.Equal(3, printed.Split('\n').Count(line => line == "sound n1"));
	}

	[Fact]
	public void AnEmptyPageFileShowsTheRetryButtonWhichDownloadsItAgain()
	{
		using var book = new Book();
		book.Run("wait 200\n");
		File.WriteAllBytes(Path.Combine(book.Data, "b.png"), new byte[0]);
		// An emptied b.png makes page 2 fail; the retry button rises from y -10 to -7.5 and its
		// tap fetches b.png again.
		var printed = book.Run(Book.Open + "show\ntap nextbutton\nwait 40\nshow\ntap pindahgagaldonlot\nwait 20\n");
		var retry = Book.Shown(printed, "pindahgagaldonlot");
		Assert.StartsWith("pindahgagaldonlot (0, -10,", retry[0]);
		Assert.StartsWith("pindahgagaldonlot (0, -7.5,", retry[1]);
		Assert.Equal(Book.Image(4, 3), File.ReadAllBytes(Path.Combine(book.Data, "b.png")));
	}

	[Fact]
	public void ExitPanelOpensByButtonOrEscapeAndQuits()
	{
		using var book = new Book();
		// pindah reads y 0, 30, then 0 after Escape; tutups quits before the last show.
		var printed = book.Run(Book.Open + "tap tutupprogram\nshow\ntap gakjadi\nshow\nkey escape\nshow\ntap gakjadi\ntap tutupprogram\ntap tutups\nshow\n");
		Assert.Equal(new[] { 0f, 30f, 0f }, Book.Shown(printed, "pindah").Select(Y));
		Assert.EndsWith("\nquit\n", printed);
	}

	[Fact]
	public void SettingsPanelOpensClosesAndHoldsOffHotspots()
	{
		using var book = new Book();
		// While settings are open a hotspot tap gives no narration; the one n1 comes after pindah2
		// closes them.
		var printed = book.Run(Book.Open + "tap bukasetting\nshow\ntap hotspot(Clone)\ntap pindah2\nshow\ntap hotspot(Clone)\n");
		Assert.Equal(new[] { 0f, 30f }, Book.Shown(printed, "pindah2").Select(Y));
		Assert.Single(printed.Split('\n'), line => line == "sound n1");
		Assert.True(printed.IndexOf("\nsound n1\n") > printed.LastIndexOf("\npindah2 ("));
	}

	[Fact]
	public void DecorationsSetTheirLook()
	{
		using var book = new Book();
		var printed = book.Run(Book.Open + "show\n");
		Assert.EndsWith("alpha 0.3", Book.Shown(printed, "transparan")[0]);
		Assert.EndsWith("alpha 0.3", Book.Shown(printed, "transparan2")[0]);
		Assert.StartsWith("posisigem (9,", Book.Shown(printed, "posisigem")[0]);
		Assert.Contains("\npanjang=2.5\nlebar=1.5\n", printed);
	}
}
