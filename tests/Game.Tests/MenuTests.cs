/// <summary>
/// Drives the console player through the main menu's buttons and checks what each screen shows,
/// which scene loads and what ends up saved. Most tests start with Player.AtMenu, which names a new
/// player and waits into Scene_Menu. The rest first write a save with Saved, then walk from the
/// title with "wait 2", "tap NextScene", "wait 2". Send only queues commands; Text, Texts and Show
/// read the output of the next `show`. Pref and Log are read only after Quit has ended the process,
/// and a later Send starts a new run on the same GAME_DATA folder.
/// </summary>
public class MenuTests
{
	[Fact]
	public void TheMapMovesBetweenHouses()
	{
		Player player = Player.AtMenu();
		// Moving one house left lands on a house whose stage list has four pages, so the counter
		// reads 1/4 instead of the starting 1/5.
		player.Send("tap tapCourseToLeft", "tap ShowStage");
		Assert.Equal("1/4", player.Text("PageText"));
		// Moving right twice from there passes the starting house and reaches one with five pages
		// again.
		player.Send("tap closeSelectStage", "tap tapCourseToRight", "tap tapCourseToRight", "tap ShowStage");
		Assert.Equal("1/5", player.Text("PageText"));
		player.Quit();
	}

	[Fact]
	public void StageSelectSwitchesModesAndPages()
	{
		Player player = Player.AtMenu();
		// ModeName follows the last mode tapped, so the test switches twice to show the label does
		// not keep the first choice.
		player.Send("tap ShowStage", "tap tapGameMode2");
		Assert.Equal("拼字玩法", player.Text("ModeName"));
		player.Send("tap tapGameMode4");
		Assert.Equal("聽力玩法", player.Text("ModeName"));
		// Page 2 lists stage 21 and not stage 1, so the buttons are renumbered for each page.
		player.Send("tap TapPageBtnR");
		Assert.Equal("2/5", player.Text("PageText"));
		Assert.Contains("21", player.Texts("NumberText"));
		Assert.DoesNotContain("1", player.Texts("NumberText"));
		// After paging back, picking mode 1 and closing, the map's own counter still reads 1/5.
		player.Send("tap TapPageBtnL", "tap tapGameMode1", "tap closeSelectStage");
		Assert.Equal("1/5", player.Text("PageText"));
		player.Quit();
	}

	[Theory]
	[InlineData("tapGameMode1", "Scene_Game01")]
	[InlineData("tapGameMode2", "Scene_Game02")]
	[InlineData("tapGameMode4", "Scene_Game04")]
	public void AStageStartsItsModesGame(string mode, string scene)
	{
		Player player = Player.AtMenu();
		// "#0" picks the first UI_StageBtn on screen, and MenuStage then reads 1.
		player.Send("tap ShowStage", "tap " + mode, "tap UI_StageBtn#0.OnBtn");
		Assert.Equal("1", player.Text("MenuStage"));
		player.Send("tap tapStartGame");
		// The first line of Show is the scene name, so the chosen mode decides which game scene
		// starts.
		Assert.Equal(scene, player.Show()[0]);
		player.Quit();
		// Log is the finished run's standard error. The two adjacent lines show the game scene
		// loads straight after Scene_Loading.
		Assert.Contains("scene: Scene_Loading\nscene: " + scene, player.Log);
	}

	[Fact]
	public void TheTeachViewShowsTheStagesTenWords()
	{
		Player player = Player.AtMenu();
		// Autoplay is tapped inside the teach view, and its setting is checked only after Quit, as
		// AutoLearnPlayOff = 1.
		player.Send("tap ShowStage", "tap UI_StageBtn#0.OnBtn", "tap showTeachView", "tap PlayOneWord 3", "tap tapAutoplay");
		List<string> shown = player.Show();
		// Counts which of Word1 to Word10 have a line. The ": " after the digit keeps "Word1: "
		// from matching "Word10: ", so the result is 10 only if all ten labels show.
		Assert.Equal(10, Enumerable.Range(1, 10).Count(i => shown.Any(l => l.StartsWith("Word" + i + ": "))));
		player.Send("tap CloseTeaceView");
		player.Quit();
		Assert.Equal(1, player.Pref("AutoLearnPlayOff"));
	}

	[Fact]
	public void TheWordOfTheDayStaysForTheDay()
	{
		Player player = Player.AtMenu();
		string word = player.Text("dayWordTextEng");
		player.Send("tap tapDayWord");
		player.Quit();
		// The day's word has to be the first tab-separated field of some line in chapter1-1.txt.
		Assert.Contains(word + "\t", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/VocabularyData/chapter1-1.txt")));
		// This Send starts a second run on the same save, which goes straight from the title to
		// the menu. It must show the same word within the same day.
		player.Send("wait 2", "tap NextScene", "wait 2");
		Assert.Equal(word, player.Text("dayWordTextEng"));
		player.Quit();
	}

	[Fact]
	public void DailyMissionRewardsPayCoins()
	{
		// Starting from zero coins makes the final total exactly what the four rewards pay.
		Player player = new Player().Saved("Money", 0);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap UI_DayMission.ShowMissionView", "tap GetReward 1", "tap GetReward 2", "tap GetReward 3", "tap GetReward 4");
		// Rewards 1 to 4 add up to 1900 coins from zero.
		Assert.Equal("1900", player.Text("Money"));
		player.Quit();
		Assert.Equal(1, player.Pref("MissionClear4"));
	}

	[Fact]
	public void TheCatTalks()
	{
		Player player = Player.AtMenu();
		player.Send("tap TapCatTalk");
		Assert.Contains(player.Text("CatTalkText"), MainCatTalkText.TextTW);
		player.Quit();
	}

	[Fact]
	public void AHouseIsUnlockedWithEnoughCoinsOnly()
	{
		// 9000 coins is below the price in the message, so TapYES must leave both Money and
		// buyDixson as they were.
		Player player = new Player().Saved("Money", 9000, "buyDixson", 0);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap tapCourseToLeft", "tap StageLockMessage");
		Assert.Equal("使用10000貓金幣解鎖？", player.Text("MessageText"));
		player.Send("tap TapYES");
		Assert.Equal("9000", player.Text("Money"));
		player.Quit();
		Assert.Equal(0, player.Pref("buyDixson"));

		// The same Player rewrites its save for a second run. TapNO first shows that declining
		// charges nothing, then TapYES pays: 12000 - 10000 = 2000.
		player.Saved("Money", 12000, "buyDixson", 0);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap tapCourseToLeft", "tap StageLockMessage", "tap TapNO", "tap StageLockMessage", "tap TapYES");
		Assert.Equal("2000", player.Text("Money"));
		player.Quit();
		Assert.Equal(1, player.Pref("buyDixson"));
	}

	[Fact]
	public void TheGiftPaysAfterThePageIsVisited()
	{
		Player player = new Player().Saved("Money", 0);
		// The first gift prompt is declined and only the accepted second one opens the page. The
		// gift is paid only by the third TapGift, after the visit.
		player.Send("wait 2", "tap NextScene", "wait 2", "tap TapGift", "tap TapNoFB", "tap TapGift", "tap TapYesFB");
		Assert.Contains("open url: https://www.facebook.com/ExampleVocabPage/", player.Show());
		player.Send("tap TapGift");
		Assert.Equal("2000", player.Text("Money"));
		player.Quit();
		// FBGift ends at -1 once the 2000-coin gift has been paid.
		Assert.Equal(-1, player.Pref("FBGift"));
	}

	[Fact]
	public void SettingsSwitchSoundAndLanguage()
	{
		Player player = Player.AtMenu();
		// Each of the four setting buttons is tapped once. Afterwards music reads off and the
		// labels switch to the other script, because button 4 changed the language.
		player.Send("tap openSetting", "tap TapSettingButton 1", "tap TapSettingButton 2", "tap TapSettingButton 3", "tap TapSettingButton 4");
		Assert.Equal("音乐：关", player.Text("SettingText1"));
		Assert.Equal("语言：简中", player.Text("SettingText4"));
		// ResetSetting brings the defaults back at once, before closing. The saved prefs then hold
		// Language TW and setting_SE 1.
		player.Send("tap ResetSetting");
		Assert.Equal("音樂：開", player.Text("SettingText1"));
		player.Send("tap closeSetting");
		player.Quit();
		Assert.Equal("TW", player.Pref("Language"));
		Assert.Equal(1, player.Pref("setting_SE"));
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		Player player = Player.AtMenu();
		player.Send("tap GoTOReview", "tap Main_Menu.GoToQA", "tap openFaceBookPage", "tap OpenOffcialWeb", "tap OpenIG", "tap TapLine", "tap Main_Menu.TapLWK");
		string printed = player.Quit();
		// Quit returns all output not yet read, so the seven url lines are counted there, one per
		// tapped link.
		Assert.Equal(7, printed.Split('\n').Count(l => l.StartsWith("open url: ")));
		Assert.Contains("open url: https://www.instagram.com/examplevocabpage/", printed);
	}

	[Theory]
	[InlineData(1, "Scene_UserProfile")]
	[InlineData(2, "Scene_CustomWord")]
	[InlineData(3, "Scene_WrongWord")]
	[InlineData(4, "Scene_Rank")]
	[InlineData(5, "Scene_Store")]
	[InlineData(7, "Scene_Mission")]
	[InlineData(8, "Scene_ChanllengeMenu")]
	[InlineData(10, "Scene_UserBuildWord")]
	public void TheMenuButtonsOpenTheirScreens(int button, string scene)
	{
		Player player = Player.AtMenu();
		// The book-kind view is opened and closed before the bottom button, which must still load
		// its scene within the two-second wait.
		player.Send("tap SelectBookKindViewON", "tap SelectBookKindViewOFF", "tap TapDownButton " + button, "wait 2");
		Assert.Equal(scene, player.Show()[0]);
		player.Quit();
	}

	[Fact]
	public void QuittingAsksFirst()
	{
		Player player = Player.AtMenu();
		player.Send("tap TapQuitApp", "tap TapAndroidExitAnswer false");
		Assert.Equal("Scene_Menu", player.Show()[0]);
		player.Send("tap TapQuitApp", "tap TapAndroidExitAnswer true", "show");
		// Answering true ends the process, so the queued show prints nothing and Quit's remaining
		// output is empty.
		Assert.Equal("", player.Quit());
	}

	[Fact]
	public void SerialNumbersAreRefused()
	{
		Player player = Player.AtMenu();
		// "type" fills an input field. With a fresh PARSE_DATA folder, the entered serial is
		// answered with the connection-or-password error.
		player.Send("tap OpenSNView", "type UserEnterSN ABCD1234", "tap UI_EnterSN.TapOK");
		Assert.Equal("連線或密碼錯誤!", player.Text("MessageText"));
		player.Quit();
		// A refused serial leaves EnterSN unsaved.
		Assert.Null(player.Pref("EnterSN"));

		// With EnterSN already 1 in the save, the same entry gets a different message.
		player.Saved("EnterSN", 1);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap OpenSNView", "type UserEnterSN ABCD1234", "tap UI_EnterSN.TapOK");
		Assert.Equal("此裝置已輸入過序號！", player.Text("MessageText"));
		player.Quit();
	}
}
