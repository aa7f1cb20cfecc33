/*
 * Keeps one custom word list in a shared static object and stores it as JSON text in
 * UserCreatWord8.txt. The object holds three parallel string lists, and entry i of each list
 * describes the same word. LoadData replaces the object from the file, and the add, delete and
 * edit methods change the lists in memory. EditCustomWord saves by itself, but after adding or
 * deleting, SaveData must be called before the change reaches the file.
 */
using UnityEngine;
using Parse;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// LitJson maps the three lists by field name, and every method keeps them the same length so that
/// one index picks one word.
/// </summary>
public class _UserCreatWordData8
{
	public List<string>EnglishList=new List<string>();
	public List<string>ChineseList=new List<string>();
	public List<string>DescriptionList=new List<string>();
}

public class UserCreatWordData8 : MonoBehaviour
{
	/// <summary>
	/// LoadData may replace this instance, so read it through the field rather than keeping an
	/// earlier reference.
	/// </summary>
	public static _UserCreatWordData8 CustomWord=new _UserCreatWordData8();
	

	
	public static void LoadData()
	{
		string JsonString=Tool_TextData.LoadTextFile("UserCreatWord8.txt");
		// A null or empty result keeps the current lists, and this is how a file blanked by
		// deleteAllWordData is read back.
		if(JsonString!=null&&JsonString!=string.Empty)
		{		
			CustomWord=JsonMapper.ToObject<_UserCreatWordData8>(JsonString);
		}
	}
	
	public static int AddCustomWord(string English,string Chinese,string Description)
	{
		int result=0;
		int tempIndex=CustomWord.EnglishList.IndexOf(English);
		// Capacity is checked before duplicates, so a full list returns -1 even for a word it
		// already holds. Otherwise the result is 1 when the word is added and 0 when it is a
		// duplicate.
		if(CustomWord.EnglishList.Count<GameData.WordMaxCount){
			if(tempIndex<0){
				CustomWord.EnglishList.Add(English);
				CustomWord.ChineseList.Add(Chinese);
				CustomWord.DescriptionList.Add(Description);
				result=1;
			}else{
				result=0;
			}
		}else{
			result=-1;
			
		}
		return result;
	}

	//檢查是否已存在相同單字
	public static bool CheckIfExistWord(string English)
	{
		if(CustomWord.EnglishList.IndexOf(English)<0)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	public static void DelCustomWord(string English)
	{
		int tempIndex=CustomWord.EnglishList.IndexOf(English);
		// An unknown word is ignored, and removing the same index from all three lists keeps them
		// aligned.
		if(tempIndex>=0)
		{
			CustomWord.EnglishList.RemoveAt(tempIndex);
			CustomWord.ChineseList.RemoveAt(tempIndex);
			CustomWord.DescriptionList.RemoveAt(tempIndex);
			
		}
	}
	public static void DelCustomWord(int index)
	{
		if(index>=0)
		{
			CustomWord.EnglishList.RemoveAt(index);
			CustomWord.ChineseList.RemoveAt(index);
			CustomWord.DescriptionList.RemoveAt(index);			
		}
	}
	
	//修改單字對應的英文，中文，描述
	public static void EditCustomWord(string English,string Chinese,string Description,int index)
	{
		// The index must be valid in all three lists.
		CustomWord.EnglishList[index]=English;
		CustomWord.ChineseList[index]=Chinese;
		CustomWord.DescriptionList[index]=Description;
		
		SaveData();	
	}
	
	public static void SaveData()
	{
		string jsonString = JsonMapper.ToJson(CustomWord);
		Tool_TextData.SaveTextFile("UserCreatWord8.txt",jsonString);
	}
	
	public static void deleteAllWordData()
	{	
		// An empty string, rather than JSON for empty lists, makes the next LoadData skip the
		// file.
		string jsonString = string.Empty;
		Tool_TextData.SaveTextFile("UserCreatWord8.txt",jsonString);		
		CustomWord.EnglishList.Clear();
		CustomWord.ChineseList.Clear();
		CustomWord.DescriptionList.Clear();
	}
}
