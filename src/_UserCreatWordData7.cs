using System.Collections.Generic;

/// <summary>
/// Parallel lists: index i in each holds one entry's term, translation and description.
/// </summary>
public class _UserCreatWordData7{
	public List<string> EnglishList = new List<string>();
	public List<string> ChineseList = new List<string>();
	public List<string> DescriptionList = new List<string>();
}
