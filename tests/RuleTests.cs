/// <summary>The rules the jobs rest on, each where a real fault could hide.</summary>
public class RuleTests
{
	[Fact]
	public void StoredListsAreParsedIntoPagesAndElevenFieldRecords()
	{
		// The first string lists file names and the second holds three records of eleven
		// comma-separated fields each, with empty fields kept in place and a trailing comma
		// closing each list.
		using var book = new Book("a.jpg,b.png,", "1,,100,100,100,100,,,ht.ly/x,0,0," + "2,q.png,500,100,100,100,,,,300,200," + "2,,300,400,100,100,,,http://www.example.com/a.b/c.html,0,0,");
		var printed = book.Run(Book.Open + "tap nextbutton\nwait 40\ntap nextbutton\nwait 40\ntap hotspot(Clone) 2\ntap hotspot(Clone)\nwait 25\nshow\n");
		Assert.Empty(Book.Shown(printed, "hal3"));
		Assert.StartsWith("kamera (28,", Book.Shown(printed, "kamera")[0]);
		Assert.Contains("\nurl http://www.example.com/a.b/c.html\n", printed);
		// Field 1 keeps its extension, and fields 9 and 10 place the picture.
		Assert.Equal("gambar(Clone) (25.96, 1.92, -1) sprite abuabu alpha 0 texture 3x7", Book.Shown(printed, "gambar(Clone)")[0]);
	}

	[Fact]
	public void RecordFilesOfPagesAlreadyReportedAreSkipped()
	{
		using var book = new Book();
		// Page 1 counts as reported before the first run, so the wait gives the jobs time to fetch
		// only what is still owed.
		book.Report("1", 1);
		book.Run("wait 200\n");
		Assert.False(book.Stored("p.jpg"));
		Assert.True(book.Stored("q.png"));
	}

	[Fact]
	public void NamesOverTenCharactersAreCut()
	{
		using var book = new Book();
		// The typed name has fourteen characters, so only its first ten, "Bartholome", may remain.
		var printed = book.Run("tap munculkeyboard\ntype Bartholomewxyz\nwait 1\nshow\n");
		Assert.EndsWith("text \"Bartholome\"", Book.Shown(printed, "munculkeyboard")[0]);
	}

	[Fact]
	public void HotspotsArePlacedFromTheDesignSpaceWithBandCorrections()
	{
		using var book = new Book();
		var printed = book.Run(Book.Open + "show\n");
		// Each shown line is cut between the name and " sprite", leaving just the position triple
		// for comparison.
		Assert.Equal(new[] { "(0.49, 1.96, 3)", "(-7.41, -0.49, 3)", "(7.1, 4.4, 3)", "(-3.07, -2.93, 3)" },
			Book.Shown(printed, "hotspot(Clone)").Select(line => line.Substring("hotspot(Clone) ".Length).Split(" sprite")[0]));
	}

	[Fact]
	public void AMissingPageFileShowsTheRetryButtonToo()
	{
		using var book = new Book();
		book.Run("wait 200\n");
		// The file is removed after a full run has stored it, so opening the second page meets a
		// missing file.
		File.Delete(Path.Combine(book.Data, "b.png"));
		var printed = book.Run(Book.Open + "tap nextbutton\nwait 40\nshow\ntap pindahgagaldonlot\nwait 20\n");
		Assert.StartsWith("pindahgagaldonlot (0, -7.5,", Book.Shown(printed, "pindahgagaldonlot")[0]);
		// The retry must fetch the page file again and write exactly the served bytes.
		Assert.Equal(Book.Image(4, 3), File.ReadAllBytes(Path.Combine(book.Data, "b.png")));
	}

	[Fact]
	public void NamesThatResolveOutsideTheDataFolderAreNotWrittenNorReported()
	{
		using var book = new Book();
		string outside = Path.Combine(book.Root, "outside");
		Directory.CreateDirectory(outside);
		// Both names carry an absolute path, which Path.Combine would take over the data folder.
		File.WriteAllText(Path.Combine(book.Content, "save.txt"), "a.jpg," + outside + "/evil.jpg,");
		File.WriteAllText(Path.Combine(book.Content, "save2.txt"), "1," + outside + "/bad.png,400,200,100,100,,,,0,0,");
		book.Run("wait 200\n");
		Assert.Empty(Directory.GetFiles(outside));
		Assert.True(book.Stored("a.jpg"));
		// The server's answer for user 1 stays "1,0,", so no report was made for the page whose
		// file name escaped.
		Assert.Equal("1,0,", book.Ask("/aps_php/check-down-page.php?uid=1"));
	}
}
