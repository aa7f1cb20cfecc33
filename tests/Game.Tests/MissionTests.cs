/// <summary>
/// Unlocks a theme mission from the mission screen, previews its words and plays it through. The
/// first run has 400 coins, below the 500 price shown, so TapYesBuy saves no NewMission1. The
/// second run rewrites the save with 1000 coins, declines once, buys, previews ten words and
/// answers all ten questions correctly. It then checks for three stars, the saved unlock and a coin
/// balance above what was left after paying.
/// </summary>
public class MissionTests
{
	[Fact]
	public void AMissionIsUnlockedWithCoinsPreviewedAndPlayed()
	{
		Player player = new Player().Saved("Money", 400);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap TapDownButton 7", "wait 2", "tap TapPage 2");
		Assert.Equal("文具類3", player.Text("Name"));
		player.Send("tap TapPage 1", "tap UI_MissionButton#0.OnBtn");
		Assert.Equal("情緒類1", player.Text("Name"));
		Assert.Equal("是否使用500貓金幣 解鎖此主題關卡?", player.Text("MessageText"));
		player.Send("tap TapYesBuy");
		player.Quit();
		Assert.Null(player.Pref("NewMission1"));

		player.Saved("Money", 1000);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap TapDownButton 7", "wait 2", "tap UI_MissionButton#0.OnBtn", "tap TapNoBuy", "tap UI_MissionButton#0.OnBtn", "tap TapYesBuy", "tap UI_MissionButton#0.OnBtn", "tap OpenTeachView");
		Assert.Equal("情緒類1", player.Text("MenuMissionName"));
		Assert.Equal(10, player.Show().Count(l => System.Text.RegularExpressions.Regex.IsMatch(l, "^Word\\d+: ")));
		player.Send("tap UI_WordPreview.CloseTeaceView", "tap tapStartMisson", "wait 3");
		Assert.Equal("Scene_Game01", player.Show()[0]);
		player.Answer(10);
		player.Send("wait 6", "tap ResultNext", "wait 2", "tap WordReviewNext", "wait 2");
		Assert.Equal("Scene_Mission", player.Show()[0]);
		player.Send("tap Exit", "wait 2");
		Assert.Equal("Scene_Menu", player.Show()[0]);
		player.Quit();
		Assert.Equal(1, player.Pref("NewMission1"));
		Assert.Equal(3, player.Pref("Star_Mission1"));
		// More than 1000 - 500 = 500 coins remain, so clearing the mission paid coins on top.
		Assert.True((int)player.Pref("Money") > 500);
	}
}
