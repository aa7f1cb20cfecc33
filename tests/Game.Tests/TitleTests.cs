/// <summary>
/// Covers the title scene: first start-up, naming, a returning player skipping it, the staff view
/// and its link, and moving a save between devices through cloud upload and download. The transfer
/// tests build the second device with new Player(old), so both runs share one PARSE_DATA folder.
/// Offline makes an upload or a cancel fail before the test retries it online.
/// </summary>
public class TitleTests
{
	[Fact]
	public void StartUpLoadsTheDataAndShowsTheTitle()
	{
		var player = new Player();
		// Show is the first command, so it starts the process and reads the title before any wait.
		List<string> shown = player.Show();
		player.Quit();
		Assert.Equal("Scene_Title", shown[0]);
		Assert.Contains("InputInfo: 新遊戲角色命名", shown);
		Assert.Equal(1, player.Pref("DoProAct"));
		Assert.Equal("TW", player.Pref("Language"));
	}

	[Fact]
	public void ANewPlayerNamesThemselvesButNotWithAnEmptyNameNorWithoutAgreeing()
	{
		var player = new Player();
		// An empty name keeps the title. Agreement starts on, so the first tapCheckButton turns it
		// off and a valid name still stays; the second turns it back on.
		player.Send("wait 2", "tap NextScene", "type NameInputField ", "tap Main_Title.InputTextUpdate", "tap NameInputOK", "wait 2");
		Assert.Equal("Scene_Title", player.Show()[0]);
		player.Send("tap tapCheckButton", "type NameInputField Amy", "tap Main_Title.InputTextUpdate", "tap NameInputOK", "wait 2");
		Assert.Equal("Scene_Title", player.Show()[0]);
		player.Send("tap tapCheckButton", "tap NameInputOK", "wait 2");
		Assert.Equal("Scene_Menu", player.Show()[0]);
		player.Quit();
		Assert.Equal("Amy", player.Pref("RoleName"));
	}

	[Fact]
	public void AReturningPlayerGoesToTheMenu()
	{
		Player player = Player.AtMenu();
		player.Quit();
		// The second run starts from the saved name and goes straight to the menu.
		player.Send("wait 2", "tap NextScene", "wait 2");
		Assert.Equal("Scene_Menu", player.Show()[0]);
		player.Quit();
	}

	[Fact]
	public void StaffViewAndQuestionLink()
	{
		var player = new Player();
		player.Send("tap ShowStaff", "tap CloseStaff", "tap Main_Title.GoToQA");
		Assert.Contains("open url: http://quizapp.example/home/contact", player.Quit());
	}

	[Fact]
	public void AnUploadedSaveIsInheritedByPasswordAndLocksTheOldDevice()
	{
		Player old = Player.AtMenu();
		// Show makes the queued taps run before the folder goes offline.
		old.Send("tap TapDownButton 1", "wait 1", "tap OpenCloudView", "tap OpenCloudStartView").Show();
		old.Offline(true);
		old.Send("tap CloudData.UploadData", "wait 6");
		Assert.Equal("轉移失敗!", old.Text("CloudUploadProgressText"));
		old.Offline(false);
		// After a successful upload, the old device sits locked at the title and shows the
		// password, which equals the saved CloudID.
		old.Send("tap CloudData.UploadData", "wait 6", "wait 3", "tap NextScene", "wait 2");
		List<string> shown = old.Show();
		string password = (string)old.Pref("CloudID");
		Assert.Equal(new[] { "Scene_Title", "CloudID: " + password }, shown.Take(2));
		old.Quit();

		var device = new Player(old);
		device.Send("tap CloudData.OpenCloudDownView", "type NameInputField wrongpass", "tap CloudData.InputTextUpdate", "tap CloudData.DownloadData", "wait 1");
		Assert.Equal("連線或密碼錯誤!", device.Text("DownloadResult"));
		device.Send("wait 2", "tap CloudData.OpenCloudDownView", "type NameInputField " + password, "tap CloudData.InputTextUpdate", "tap CloudData.DownloadData", "wait 6");
		Assert.Equal("Scene_Menu", device.Show()[0]);
		device.Quit();
		Assert.Equal("Amy", device.Pref("RoleName"));
		// The downloaded save carries over the old device's coin count.
		Assert.Equal(old.Pref("Money"), device.Pref("Money"));
	}

	[Fact]
	public void CancellingTheTransferUnlocksTheSave()
	{
		Player player = Player.AtMenu();
		player.Send("tap TapDownButton 1", "wait 1", "tap OpenCloudView", "tap OpenCloudStartView", "tap CloudData.UploadData", "wait 6").Show();
		player.Offline(true);
		// Stopping fails while offline, so a second StopCloud once back online is needed. After
		// that no CloudID shows and CloudDataLock is 0.
		player.Send("tap CloudData.StopCloud", "wait 2").Show();
		player.Offline(false);
		player.Send("tap CloudData.StopCloud", "wait 2");
		Assert.DoesNotContain(player.Show(), l => l.StartsWith("CloudID"));
		player.Quit();
		Assert.Equal(0, player.Pref("CloudDataLock"));
	}
}
