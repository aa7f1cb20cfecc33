/*
 * Plays the game end to end through Player: each test sends scripted commands such as "tap
 * ShowStage", "tap UI_StageBtn#0.OnBtn" and "wait 2", reads the texts and scene on show, then
 * quits and checks saved preferences and files. Saved seeds preferences as key and value pairs
 * before play. Every Pref or SavedFile read comes after Quit, since preferences reach their file
 * when the player ends.
 */
using System.Text.Json;

public class GameTests
{
	[Fact]
	public void AQuizStageSavesScoreStarsUnlockCoinsAndMissedWords()
	{
		// Money starts at 0 so that the payout checked below is exact.
		Player player = new Player().Saved("Money", 0);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap ShowStage", "tap UI_StageBtn#0.OnBtn", "tap tapStartGame", "wait 3", "tap GamePause", "wait 2", "tap GameContinue", "tap OnPlayVoiceBtn");
		player.Answer(10, 3);
		player.Send("wait 6");
		int score = int.Parse(player.Text("CurrentScore"));
		player.Send("tap ResultNext", "wait 2", "tap WordReviewNext", "wait 2");
		Assert.Equal("Scene_Menu", player.Show()[0]);
		player.Quit();
		Assert.InRange(score, 700, 900);
		Assert.Equal(score, player.Pref("Score_Ch1_St1"));
		Assert.Equal(2, player.Pref("Star_Ch1_St1"));
		Assert.Equal(2, player.Pref("Chapter1Mode1LastStage"));
		// Coins are a tenth of the score in whole numbers, plus 100: a score of 855 pays 85 + 100
		// = 185.
		Assert.Equal(score / 10 + 100, player.Pref("Money"));
		Assert.Single(JsonSerializer.Deserialize<Dictionary<string, List<string>>>(player.SavedFile("WrongWords.txt"))["EnglishList"]);
	}

	[Fact]
	public void TheResultPageReviewsWordsPaysForAnAdAndAsksForARating()
	{
		var full = Enumerable.Range(0, 200).Select(i => "word" + i).ToList();
		Player player = new Player().Saved("Money", 0, "ADSCount", 23, "HowManyBookBuy", 1);
		File.WriteAllText(Path.Combine(player.Data, "CustomWords.txt"), JsonSerializer.Serialize(new { EnglishList = full, ChineseList = full, DescriptionList = full }));
		player.Send("wait 2", "tap NextScene", "wait 2").PlayStage("tapGameMode1");
		player.Send("tap ResultNext", "wait 2", "tap UI_WordReview#0.OnPlayVoiceBtn", "tap UI_WordReview#0.OnAddWordBtn", "tap UI_ResultPage.MoveToUserBook 1");
		// The first Word text, read right after MoveToUserBook 1, must later be found in
		// UserWordData1.txt.
		string word = player.Texts("Word")[0];
		int money = int.Parse(player.Texts("Money").Last());
		player.Send("tap showRewardADS", "tap UI_ResultPage.TapYES", "tap TapThankViewBtn");
		Assert.Equal(money + 3300, int.Parse(player.Texts("Money").Last()));
		player.Send("tap Replay", "wait 2");
		Assert.Equal("Scene_Game01", player.Show()[0]);
		player.Quit();
		Assert.Contains(word, player.SavedFile("UserWordData1.txt"));
		Assert.Equal(1, player.Pref("IfGoReview40"));
	}

	[Fact]
	public void APageOfThirtyQuestionsSavesThePagesStars()
	{
		Player player = Player.AtMenu();
		player.Send("tap ShowStage", "tap openPageMenu");
		Assert.Equal("1-20", player.Text("MenuStage"));
		player.Send("tap tapStartGame", "wait 3");
		player.Answer(30);
		player.Send("wait 6");
		Assert.Equal("1-20", player.Text("StageNumberText"));
		player.Quit();
		Assert.Equal(3, player.Pref("Star_Mode1_Chap1_Page1"));
		// Thirty questions and at least 2700 points mean an average of 90 or more for each
		// question.
		Assert.True((int)player.Pref("Score_Mode1_Chap1_Page1") >= 2700);
	}

	[Fact]
	public void AListeningStageSavesItsModesResult()
	{
		Player player = Player.AtMenu().PlayStage("tapGameMode4", 0, 1, 2, 3, 4, 5);
		player.Send("tap ResultNext", "wait 2", "tap WordReviewNext", "wait 2");
		player.Quit();
		Assert.True((int)player.Pref("Score_Mode4Ch1_St1") <= 400);
		Assert.Null(player.Pref("Chapter1Mode4LastStage"));
		// Six indices, 0 to 5, go to PlayStage, and six words are expected in WrongWords.txt.
		Assert.Equal(6, JsonSerializer.Deserialize<Dictionary<string, List<string>>>(player.SavedFile("WrongWords.txt"))["EnglishList"].Count);
	}

	[Fact]
	public void ASpellingStageTakesLettersAndSavesItsModesResult()
	{
		Player player = Player.AtMenu();
		player.Send("tap ShowStage", "tap tapGameMode2", "tap UI_StageBtn#0.OnBtn", "tap tapStartGame", "wait 2");
		// The dictionary is flipped so that the text after "Question: " leads back to the word it
		// asks for.
		var words = Player.Meanings.ToDictionary(p => p.Value, p => p.Key);
		for (int question = 0; question < 10; question++)
		{
			List<string> shown = player.Show();
			// "Question: " and "Alphabet: " are both ten characters long, hence Substring(10).
			string word = words[shown.First(l => l.StartsWith("Question: ")).Substring(10)];
			List<string> keys = shown.Where(l => l.StartsWith("Alphabet: ")).Select(l => l.Substring(10)).ToList();
			Assert.Equal(word.Length, keys.Count);
			// Question 0 is entered wrongly on purpose, as the word reversed or, for a palindrome
			// such as "level", turned one letter to "evell"; every later question is entered as
			// the word itself.
			string spelled = question == 0 ? new string(word.Reverse().ToArray()) : word;
			if (spelled == word)
			{
				spelled = word.Substring(1) + word[0];
			}
			foreach (char letter in question == 0 ? spelled : word)
			{
				// A letter's button is its place among the shown letter keys; IndexOf finds the
				// first match, so a repeated letter taps the same button again.
				player.Send("tap UI_SpellButton#" + keys.IndexOf(letter.ToString()) + ".OnBtn");
			}
			player.Send("wait 0.5");
		}
		player.Send("wait 6");
		int score = int.Parse(player.Text("CurrentScore"));
		player.Send("tap ResultNext", "wait 2", "tap WordReviewNext", "wait 2");
		player.Quit();
		Assert.Equal(score, player.Pref("Score_Mode2Ch1_St1"));
		Assert.Equal(2, player.Pref("Star_Mode2Ch1_St1"));
		Assert.Equal(2, player.Pref("Chapter1Mode2LastStage"));
		Assert.Single(JsonSerializer.Deserialize<Dictionary<string, List<string>>>(player.SavedFile("WrongWords.txt"))["EnglishList"]);
	}

	[Fact]
	public void TheEndlessChallengeBreaksEveryTwentyEndsOnAMissAndContinuesAfterAnAd()
	{
		Player player = Player.AtMenu();
		player.Send("tap TapDownButton 8", "wait 1", "tap StartChanllenge", "wait 8");
		player.Answer(20);
		player.Send("wait 3");
		Assert.Equal("20", player.Text("BreakTimeViewNumber"));
		player.Send("tap Main_Game03.Continue");
		player.Answer(2, 1);
		player.Send("wait 3");
		Assert.Equal("22", player.Text("GameOverViewNumber"));
		player.Send("tap showRewardADS");
		player.Answer(1, 0);
		player.Send("wait 3", "tap Main_Game03.ExitScene", "wait 2");
		Assert.Equal("Scene_ChanllengeMenu", player.Show()[0]);
		// The counts add up: 20 by the break, 2 more to reach 22 at game over, then 1 after the ad
		// to reach 23, the level saved as LimitLevel2.
		Assert.Equal("23", player.Text("LevelNember"));
		player.Quit();
		Assert.Equal(23, player.Pref("LimitLevel2"));
		Assert.Equal(1, player.Pref("BreakTimeNum"));
	}

	[Fact]
	public void TheChallengeLobbyGetsTheRankFromTheServer()
	{
		Player player = new Player().Saved("LimitLevel2", 1000);
		player.Send("wait 2", "tap NextScene", "wait 2", "tap TapDownButton 8", "wait 1", "tap TapGetMyRank", "wait 1");
		Assert.Equal("1000", player.Text("LevelNember"));
		Assert.Equal("1", player.Text("MyRankText"));
		player.Send("tap TapToRank", "wait 2");
		Assert.Equal("Scene_Rank", player.Show()[0]);
		player.Send("tap tapBack", "wait 2");
		Assert.Equal("Scene_ChanllengeMenu", player.Show()[0]);
		player.Send("tap TapExit", "wait 2");
		Assert.Equal("Scene_Menu", player.Show()[0]);
		player.Quit();
	}
}
