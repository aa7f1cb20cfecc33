/// <summary>
/// Loads word lists for chapters, a page challenge, a challenge range and missions, then checks one
/// translation pairing; the xUnit collection keeps tests that share static GameData from running in
/// parallel.
/// </summary>
[Collection("In process")]
public class WordListTests
{
	/// <summary>Each kind of word list that the games read loads through VocabularyData.</summary>
	[Fact]
	public void StagesPagesMissionsAndTheChallengeLoadTheirWords()
	{
		GameData.UserLanguage = "TW";
		var words = new VocabularyData();
		for (int chapter = 0; chapter <= 6; chapter++)
		{
			words.LoadData(chapter, chapter == 0 ? 70 : 100);
			Assert.Equal(10, words.EnglishList.Count);
			Assert.Equal(190, words.OtherChineseList.Count);
		}
		GameData.Chapter = 6;
		GameData.Page = 5;
		words.LoadPageChallengeData();
		// Distinct counts only unique words, so repeated entries don't change the asserted total.
		Assert.Equal(30, words.EnglishList.Distinct().Count());
		words.LoadChallengeData(0, 4);
		Assert.Equal(20, words.EnglishList.Distinct().Count());
		foreach (int mission in new[] { 1, 66, 100 })
		{
			words.LoadData_mission(mission);
			Assert.Equal(10, words.EnglishList.Distinct().Count());
			Assert.Equal(30, words.OtherChineseList.Count);
		}
		GameData.UserLanguage = "CN";
		words.LoadData(1, 1);
		// Looks up the translation by index, so this holds only if ChineseList is aligned entry
		// for entry with EnglishList.
		Assert.Equal("苹果", words.ChineseList[words.EnglishList.IndexOf("apple")]);
	}
}
