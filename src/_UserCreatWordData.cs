/*
 * Holds one word list as three parallel string lists whose entries match by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class _UserCreatWordData{
	public List<string> EnglishList = new List<string>();
	public List<string> ChineseList = new List<string>();
	public List<string> DescriptionList = new List<string>();
}
