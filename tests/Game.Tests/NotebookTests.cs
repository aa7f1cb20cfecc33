/// <summary>
/// Exercises the user notebooks screen, reached by TapDownButton 10 from a saved returning player.
/// AtNotebooks only walks from the title to that screen and returns the same Player, so calls can
/// chain on it. Tests add, edit and delete words, quiz a notebook, buy a new one and prune the
/// missed-word list a game fills. Each result is checked on screen and in the files and prefs saved
/// after Quit.
/// </summary>
public class NotebookTests
{
	static Player AtNotebooks(Player player)
	{
		player.Send("wait 2", "tap NextScene", "wait 2", "tap TapDownButton 10", "wait 2");
		return player;
	}

	[Fact]
	public void WordsAreAddedEditedAndDeletedButNotTwiceOrEmpty()
	{
		Player player = AtNotebooks(new Player().Saved());
		player.Send("tap OpenBook 1", "tap CreateWord", "type InputFieldEnglish apple", "type InputFieldChinese 蘋果", "tap InputTextUpdate_English", "tap SaveWord");
		player.Send("tap CreateWord", "type InputFieldEnglish pear", "type InputFieldChinese 梨子", "tap InputTextUpdate_English", "tap SaveWord");
		// The repeated "apple" and, below, the entry with an empty English field go through the
		// same save steps. Neither shows up in the list.
		player.Send("tap CreateWord", "type InputFieldEnglish apple", "type InputFieldChinese 蘋果", "tap InputTextUpdate_English", "tap SaveWord", "tap closeCreateWordView");
		player.Send("tap CreateWord", "type InputFieldEnglish ", "type InputFieldChinese 空", "tap InputTextUpdate_English", "tap SaveWord", "tap closeCreateWordView");
		Assert.Equal(new[] { "apple", "pear" }, player.Texts("CustomWord"));
		// A row's voice button is tapped before the edit and the delete, and those act on that
		// row: row 1's pear becomes peach, and row 0's apple is deleted.
		player.Send("tap UI_UserWord#1.OnPlayVoiceBtn", "tap TapEditWord", "type EditEnglish peach", "type EditDescription 桃子", "tap InputTextUpdate_English_EDIT", "tap TapChangeWord");
		player.Send("tap UI_UserWord#0.OnPlayVoiceBtn", "tap NewDeleteWord");
		Assert.Equal(new[] { "peach" }, player.Texts("CustomWord"));
		player.Send("tap CloseBook", "tap OpenBook 2");
		Assert.Empty(player.Texts("CustomWord"));
		player.Quit();
		Assert.Equal("{\"EnglishList\":[\"peach\"],\"ChineseList\":[\"\\u6843\\u5B50\"],\"DescriptionList\":[\"\\u6843\\u5B50\"]}", player.SavedFile("UserCreatWord.txt"));
	}

	[Fact]
	public void ANotebookOfTenWordsIsQuizzedButNotAShorterOne()
	{
		// Notebook 1 gets twelve words and notebook 2 gets nine, one on each side of the ten words
		// a quiz uses.
		Player player = AtNotebooks(new Player().Saved().Book("UserCreatWord.txt", 12).Book("UserCreatWord2.txt", 9));
		player.Send("tap OpenBook 2", "tap TapGoTest", "wait 1");
		// Nine words start no quiz, so the screen stays on Scene_UserBuildWord.
		Assert.Equal("Scene_UserBuildWord", player.Show()[0]);
		player.Send("tap CloseBook", "tap OpenBook 1", "tap TapGoTest", "wait 3");
		Assert.Equal("Scene_Game01", player.Show()[0]);
		player.Answer(10);
		player.Send("wait 6", "tap ResultNext", "wait 2", "tap WordReviewNext", "wait 2");
		Assert.Equal("Scene_UserBuildWord", player.Show()[0]);
		player.Quit();
	}

	[Fact]
	public void ANotebookIsBoughtWithEnoughCoinsOnly()
	{
		Player player = AtNotebooks(new Player().Saved("Money", 1000));
		player.Send("tap TapBuyNote", "tap Main_UserWord.TapYES");
		player.Quit();
		Assert.Null(player.Pref("BuyNoteNum"));
		AtNotebooks(player.Saved("Money", 2000)).Send("tap TapBuyNote", "tap Main_UserWord.TapNO", "tap TapBuyNote", "tap Main_UserWord.TapYES");
		player.Quit();
		Assert.Equal(1, player.Pref("BuyNoteNum"));
		// 1000 coins were not enough, and 2000 leave 500, so the purchase cost 1500.
		Assert.Equal(500, player.Pref("Money"));
	}

	[Fact]
	public void WordsMissedInAGameAreListedAndOneIsDeletedForGood()
	{
		// Questions 0, 1 and 2 are answered wrongly, so exactly three words become missed.
		Player player = Player.AtMenu().PlayStage("tapGameMode1", 0, 1, 2);
		player.Send("tap ResultNext", "wait 2", "tap WordReviewNext", "wait 2", "tap TapDownButton 3", "wait 2");
		List<string> missed = player.Texts("WrongWord");
		Assert.Equal(3, missed.Count);
		player.Send("tap UI_WrongWord#0.OnPlayVoiceBtn", "tap UI_WrongWord#1.OnDelWordBtn");
		// Deleting row 1 drops the middle word and keeps the other two in order.
		Assert.Equal(new[] { missed[0], missed[2] }, player.Texts("WrongWord"));
		player.Send("tap BackToMenu", "wait 2", "tap TapDownButton 3", "wait 2");
		Assert.Equal(new[] { missed[0], missed[2] }, player.Texts("WrongWord"));
		player.Quit();
		// The deleted word is also gone from WrongWords.txt, not just from the screen.
		Assert.DoesNotContain(missed[1], player.SavedFile("WrongWords.txt"));
	}
}
