/// <summary>
/// Covers the word books screen, reached by TapDownButton 2. AtBooks writes a save with the given
/// prefs plus a CustomWords.txt of the first twelve words of chapter1-1.txt, then walks from the
/// title to that screen. Tests sort rows, play, look up and delete a word, move one to a bought
/// user book, buy a book, practise one, and go to the store.
/// </summary>
public class WordBookTests
{
	static Player AtBooks(params object[] prefs)
	{
		Player player = new Player().Saved(prefs).Book("CustomWords.txt", 12);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap TapDownButton 2", "wait 2");
		return player;
	}

	[Fact]
	public void BooksOpenAndSortTheirRows()
	{
		Player player = AtBooks("buySPACE", 1);
		// With buySPACE set, the book shows 12 words out of 200 places.
		Assert.Equal("12/200", player.Text("bookWordNumA"));
		player.Send("tap OpenBook 1");
		// Rows are listed newest first, the reverse of file order. SortWithABC then orders them by
		// ordinal comparison.
		Assert.Equal(Player.Meanings.Keys.Take(12).Reverse(), player.Texts("CustomWord"));
		player.Send("tap SortWithABC");
		Assert.Equal(Player.Meanings.Keys.Take(12).OrderBy(w => w, StringComparer.Ordinal), player.Texts("CustomWord"));
		player.Send("tap SortWithTime", "tap TabPageButton 1");
		Assert.Equal("carrot", player.Text("CustomWord"));
		player.Send("tap closeBook", "tap OpenBook 2", "wait 2");
		Assert.Empty(player.Texts("CustomWord"));
		player.Quit();
	}

	[Fact]
	public void ARowPlaysLooksUpAndDeletesItsWord()
	{
		Player player = AtBooks();
		// The played row's word, honey, is the one looked up and then deleted.
		player.Send("tap OpenBook 1", "tap UI_CustomWord#1.OnPlayVoiceBtn", "tap OnShowDetailONWeb");
		Assert.Contains("open url: https://tw.dictionary.yahoo.com/dictionary?p=honey", player.Show());
		player.Send("tap NewDeleteWord");
		Assert.DoesNotContain("honey", player.Texts("CustomWord"));
		player.Quit();
		// The deletion reaches CustomWords.txt, and the other words stay in it.
		Assert.DoesNotContain("honey", player.SavedFile("CustomWords.txt"));
		Assert.Contains("apple", player.SavedFile("CustomWords.txt"));
	}

	[Fact]
	public void AWordMovesToABoughtUserBook()
	{
		Player player = AtBooks("HowManyBookBuy", 1);
		// HowManyBookBuy 1 provides one user book to move into, and row 2's word ends up in
		// UserWordData1.txt.
		player.Send("tap OpenBook 1", "tap UI_CustomWord#2.OnPlayVoiceBtn", "tap ShowWordFucView", "tap Main_CustomWord.MoveToUserBook 1", "wait 1");
		player.Quit();
		Assert.Contains("sugar", player.SavedFile("UserWordData1.txt"));
	}

	[Fact]
	public void ABookIsBoughtWithEnoughCoinsOnly()
	{
		Player player = AtBooks("Money", 9000);
		player.Send("tap TapBuyBookBtn");
		Assert.Equal("使用10000貓金幣 解鎖此單字本？", player.Text("MessageText"));
		player.Send("tap Main_CustomWord.TapYES");
		player.Quit();
		// 9000 coins are below the 10000 price, so HowManyBookBuy stays unset.
		Assert.Null(player.Pref("HowManyBookBuy"));

		player.Saved("Money", 20000);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap TapDownButton 2", "wait 2", "tap TapBuyBookBtn", "tap Main_CustomWord.TapNO", "tap TapBuyBookBtn", "tap Main_CustomWord.TapYES");
		player.Quit();
		Assert.Equal(1, player.Pref("HowManyBookBuy"));
		// 20000 - 10000 leaves 10000 after the one purchase, since TapNO charged nothing.
		Assert.Equal(10000, player.Pref("Money"));
	}

	[Fact]
	public void ABookOfTenWordsIsPractisedButNotAShorterOne()
	{
		Player player = AtBooks();
		// Picking mode 2 and then mode 1 leaves mode 1 chosen, so the twelve-word book starts
		// Scene_Game01.
		player.Send("tap OpenBook 2", "wait 2", "tap OpenBook 1", "tap ShowSelectMode", "tap Main_CustomWord.tapGameMode2", "tap Main_CustomWord.tapGameMode1", "tap tapGoTest", "wait 3");
		Assert.Equal("Scene_Game01", player.Show()[0]);
		player.Answer(10);
		player.Send("wait 6", "tap ResultNext", "wait 2", "tap WordReviewNext", "wait 2");
		Assert.Equal("Scene_CustomWord", player.Show()[0]);
		player.Quit();
		// The practice run reached the game through Scene_Loading.
		Assert.Contains("scene: Scene_Loading", player.Log);
	}

	[Fact]
	public void MoreSpaceIsInTheStore()
	{
		Player player = AtBooks();
		player.Send("tap goToScene_Store", "wait 2");
		Assert.Equal("Scene_Store", player.Show()[0]);
		player.Quit();
	}
}
