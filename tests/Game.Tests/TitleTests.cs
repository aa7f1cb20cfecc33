public class TitleTests
{
	[Fact]
	public void StartUpLoadsTheDataAndShowsTheTitle()
	{
		var player = new Player();
		string shown = player.Run("show");
		Assert.StartsWith("Scene_Title", shown);
		Assert.Contains("InputInfo: 新遊戲角色命名", shown);
		Assert.Equal(1, player.Pref("DoProAct"));
		Assert.Equal("TW", player.Pref("Language"));
	}
}
