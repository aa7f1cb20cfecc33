/*
 * Calls the game's data classes directly in the test process, inside an xUnit collection whose
 * tests run one at a time. xUnit builds the class anew for each test, so the constructor gives
 * every test an empty GAME_DATA folder and a word cap of three. The tests cover answer scoring,
 * the notebook and missed-word lists, the day check, a highlighted word's scale, and text-file
 * loading.
 */
using System.Text.Json;

/// <summary>The game's own rules, run in this process on a fresh GAME_DATA folder.</summary>
[Collection("In process")]
public class RuleTests
{
	public RuleTests()
	{
		Environment.SetEnvironmentVariable("GAME_DATA", Directory.CreateTempSubdirectory("game").FullName);
		// With a cap of three, the fourth notebook word is refused, and the missed-word list drops
		// its oldest entry.
		GameData.WordMaxCount = 3;
	}

	[Theory]
	[InlineData(8f, 100, 3)]
	[InlineData(6f, 80, 2)]
	[InlineData(2f, 51, 1)]
	[InlineData(0f, 0, 0)]
	public void AnswersScoreByTheTimeLeft(float timeLeft, int score, int stars)
	{
		// ResetData runs first so that score reflects only this one answer, e.g. 8 seconds left
		// scores 100 with 3 stars.
		AnsResultData.ResetData();
		Assert.Equal(stars, AnsResultData.AnswerCheck(timeLeft));
		Assert.Equal(score, AnsResultData.score);
	}

	[Fact]
	public void ANotebookRefusesDuplicatesAndWordsPastItsSpaceAndKeepsItsFile()
	{
		UserCreatWordData.deleteAllWordData();
		Assert.Equal(1, UserCreatWordData.AddCustomWord("apple", "蘋果", "n."));
		Assert.Equal(0, UserCreatWordData.AddCustomWord("apple", "蘋果", "n."));
		Assert.Equal(1, UserCreatWordData.AddCustomWord("pear", "梨子", "n."));
		Assert.Equal(1, UserCreatWordData.AddCustomWord("plum", "李子", "n."));
		// A duplicate returns 0, and a word past the cap of three returns -1.
		Assert.Equal(-1, UserCreatWordData.AddCustomWord("fig", "無花果", "n."));
		UserCreatWordData.DelCustomWord("pear");
		UserCreatWordData.EditCustomWord("peach", "桃子", "n.", 1);
		// Replacing CustomWord before LoadData makes the asserted lists come from the saved file
		// rather than memory.
		UserCreatWordData.CustomWord = new _UserCreatWordData();
		UserCreatWordData.LoadData();
		Assert.Equal(new[] { "apple", "peach" }, UserCreatWordData.CustomWord.EnglishList);
		Assert.Equal("桃子", UserCreatWordData.CustomWord.ChineseList[1]);
		UserCreatWordData.deleteAllWordData();
		Assert.Equal("", Tool_TextData.LoadTextFile("UserCreatWord.txt"));
		Assert.Empty(UserCreatWordData.CustomWord.EnglishList);
	}

	[Fact]
	public void AMissedWordMovesToTheEndAndTheOldestGoesWhenTheListIsFull()
	{
		WrongWordData.deleteAllWordData();
		foreach (string word in new[] { "apple", "pear", "apple", "plum", "fig" })
		{
			WrongWordData.AddWrongWord(word, word, word);
		}
		// The second "apple" moves to the end instead of repeating. "fig" then overflows the cap,
		// and the oldest, "pear", drops.
		Assert.Equal(new[] { "apple", "plum", "fig" }, WrongWordData.WrongWord.EnglishList);
	}

	[Fact]
	public void TheDayChangesOncePerDate()
	{
		Assert.True(TimeData.CompareIfChangeDay());
		Assert.False(TimeData.CompareIfChangeDay());
		// Backdating LastCheckDay makes the next check count as a new day again.
		UnityEngine.PlayerPrefs.SetString("LastCheckDay", "2000-01-01");
		Assert.True(TimeData.CompareIfChangeDay());
		Assert.True(TimeData.CompareDayWordTime());
		Assert.False(TimeData.CompareDayWordTime());
	}

	[Fact]
	public void ATappedWordShrinksBackAfterItsHighlight()
	{
		UnityEngine.Engine.Build("Scene_Mission", new[] { typeof(UI_WordPreview) }, null);
		UI_WordPreview preview = UnityEngine.Engine.Components.OfType<UI_WordPreview>().First();
		preview.Word3.text = "apple";
		preview.PlayOneWord(3);
		// Sixty frames let the highlight run out, so the word's scale is back at 1.
		for (int frame = 0; frame < 60; frame++)
		{
			UnityEngine.Engine.Frame();
		}
		Assert.Equal(1f, preview.Word3.transform.localScale.x);
	}

	[Fact]
	public void AMissingTextFileReadsEmptyAndAnAbsentCloudValueSavesEmpty()
	{
		Assert.Equal("", Tool_TextData.LoadTextFile("CustomWords.txt"));
		// Saving null writes an empty file rather than leaving the file missing.
		Tool_TextData.SaveTextFile("CustomWords.txt", null);
		Assert.Equal("", File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA"), "CustomWords.txt")));
	}
}
