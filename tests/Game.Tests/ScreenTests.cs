/// <summary>
/// Drives the leaderboard, profile and store screens. The leaderboard lives in ParseRank.json under
/// the player's PARSE_DATA folder. The leaderboard tests compare the shown rank with that file, and
/// Offline makes the folder unreachable between page changes. The profile test checks paid renaming
/// and a paid avatar, and the store test checks that taps without payment grant nothing.
/// </summary>
public class ScreenTests
{
	[Fact]
	public void TheLeaderboardUploadsTheRecordAndRanksItAmongTheServersPlayers()
	{
		Player player = Player.AtMenu();
		player.Send("tap TapDownButton 4", "wait 3");
		List<string> shown = player.Show();
		Assert.Equal("Scene_Rank", shown[0]);
		// A page holds at most twenty rows: RankNum 20 shows and 21 does not.
		Assert.Contains("RankNum: 20", shown);
		Assert.DoesNotContain("RankNum: 21", shown);
		Assert.Contains("UserNameNew: Amy", shown);
		// myNum is the player's own rank, and it must be the same after paging away and back.
		int rank = int.Parse(player.Text("myNum"));
		player.Send("tap rankPageChange 4", "wait 2", "tap rankPageChange 1", "wait 2");
		Assert.Equal(rank, int.Parse(player.Text("myNum")));
		player.Send("tap tapBack", "wait 2");
		Assert.Equal("Scene_Menu", player.Show()[0]);
		player.Quit();
		Assert.Contains("\"Name\":\"Amy\"", File.ReadAllText(Path.Combine(player.Parse, "ParseRank.json")));
		// The rank equals 1 plus the count of file entries whose Star is above zero. The count
		// splits on "\"Star\":" and parses up to the next comma, e.g. two such entries give rank
		// 3.
		Assert.Equal(1 + File.ReadAllText(Path.Combine(player.Parse, "ParseRank.json")).Split("\"Star\":").Skip(1).Count(s => int.Parse(s.Split(',')[0]) > 0), rank);
	}

	[Fact]
	public void AShortLeaderboardFillsItsRowsOnEachPageAndALostConnectionTimesOut()
	{
		Player player = Player.AtMenu();
		// An empty array leaves only the player's own row on the board.
		File.WriteAllText(Path.Combine(player.Parse, "ParseRank.json"), "[]");
		player.Send("tap TapDownButton 4", "wait 3");
		Assert.Equal(new[] { "RankNum: 1", "playerName: Amy" }, player.Show().Where(l => l.StartsWith("RankNum") || l.StartsWith("playerName")));
		player.Offline(true);
		// With a file standing where the folder was, paging fails and the connection error shows
		// within the eight-second wait.
		player.Send("tap rankPageChange 4", "wait 8");
		Assert.Equal("網路連線異常，請稍候再試!", player.Text("MessageText"));
		player.Offline(false);
		player.Send("tap rankPageChange 4", "wait 2", "tap rankPageChange 1", "wait 2");
		Assert.Equal(new[] { "myNum: 1", "RankNum: 1", "playerName: Amy" }, player.Show().Where(l => l.StartsWith("RankNum") || l.StartsWith("playerName") || l.StartsWith("myNum")));
		// The failed page change logs two exceptions, which Quit(2) allows.
		player.Quit(2);
	}

	[Fact]
	public void TheProfileRenamesForCoinsAndChangesAvatars()
	{
		Player player = new Player().Saved("Money", 400);
		// 400 coins do not cover renaming, so the name stays.
		player.Send("wait 2", "tap NextScene", "wait 2", "tap TapDownButton 1", "wait 2", "tap OpenKeyPad", "type NameInputField Bella", "tap Main_UserProfile.InputTextUpdate", "tap SureChangeName");
		Assert.Equal("Amy", player.Text("UserName"));
		player.Quit();

		player.Saved("Money", 3000);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap TapDownButton 1", "wait 2", "tap OpenKeyPad", "type NameInputField Bella", "tap Main_UserProfile.InputTextUpdate", "tap SureChangeName");
		Assert.Equal("Bella", player.Text("UserName"));
		// Avatar 3 is picked without a prompt. Avatar 12 asks to be bought, is declined once, then
		// bought and picked.
		player.Send("tap TabChangeFace", "tap UI_FaceButton#3.OnBtn", "tap TabChangeFace", "tap UI_FaceButton#12.OnBtn", "tap FaceTapNO", "tap UI_FaceButton#12.OnBtn", "tap FaceTapYes", "tap UI_FaceButton#12.OnBtn", "tap CloseChangeFace", "tap Main_UserProfile.Exit", "wait 2");
		Assert.Equal("Scene_Menu", player.Show()[0]);
		player.Quit();
		Assert.Equal("Bella", player.Pref("RoleName"));
		Assert.Equal(12, player.Pref("RoleId"));
		Assert.Equal(1, player.Pref("FaceSP13"));
		// Renaming and avatar 12 together cost 2500 of the 3000 coins.
		Assert.Equal(500, player.Pref("Money"));
	}

	[Fact]
	public void TheStoreGrantsNothingUnpaid()
	{
		Player player = new Player().Saved("Money", 0);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap TapDownButton 5", "wait 2");
		Assert.Equal("開啟全民英檢中高級課程", player.Text("Title"));
		// Two items are bought and a restore is run without any payment, so buyGEPT3 and buySPACE
		// must stay unset.
		player.Send("tap UI_StoreItem#0.OnBuyBtn", "tap UI_StoreItem#5.OnBuyBtn", "tap OnRestoreBtn", "wait 2", "tap Main_Store.TapLWK");
		Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.chaos.lwk", player.Show());
		player.Send("tap Main_Store.OnBackBtn", "wait 2");
		Assert.Equal("Scene_Menu", player.Show()[0]);
		player.Quit();
		Assert.Null(player.Pref("buyGEPT3"));
		Assert.Null(player.Pref("buySPACE"));
	}
}
