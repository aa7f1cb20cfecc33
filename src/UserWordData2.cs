/*
 * Holds word book 2 as three parallel string lists in a shared static object, where entry i of
 * each list describes one word, and stores it as JSON text in UserWordData2.txt. LoadData replaces
 * the object from the file. Adding and deleting change only memory, so SaveData must be called
 * before a change reaches the file.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class _UserWordData2
{	
	public List<string>EnglishList=new List<string>();
	public List<string>ChineseList=new List<string>();
	public List<string>DescriptionList=new List<string>();
}

public class UserWordData2 : MonoBehaviour
{	
	public static _UserWordData2 UserWord2=new _UserWordData2();
	
	public static void LoadData()
	{
		string JsonString=Tool_TextData.LoadTextFile("UserWordData2.txt");
		// A null or empty result keeps the current lists, and this matches the blank file that
		// deleteAllWordData writes.
		if(JsonString!=null&&JsonString!=string.Empty)
		{		
			UserWord2=JsonMapper.ToObject<_UserWordData2>(JsonString);
		}
	}
	
	public static int AddUserWordData2(string English,string Chinese,string Description)
	{
		int result=0;
		int tempIndex=UserWord2.EnglishList.IndexOf(English);
		// Capacity is checked before duplicates, so a full book returns -1 even for a word it
		// already holds. Otherwise the result is 1 when the word is added and 0 when it is a
		// duplicate.
		if(UserWord2.EnglishList.Count<GameData.WordMaxCount){
			if(tempIndex<0){
				UserWord2.EnglishList.Add(English);
				UserWord2.ChineseList.Add(Chinese);
				UserWord2.DescriptionList.Add(Description);
				print("移動到單字本2成功!");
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
		if(UserWord2.EnglishList.IndexOf(English)<0)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	public static void DelUserWord2(string English)
	{
		int tempIndex=UserWord2.EnglishList.IndexOf(English);
		// An unknown word is ignored, and removing the same index from all three lists keeps them
		// aligned.
		if(tempIndex>=0)
		{
			UserWord2.EnglishList.RemoveAt(tempIndex);
			UserWord2.ChineseList.RemoveAt(tempIndex);
			UserWord2.DescriptionList.RemoveAt(tempIndex);
			
		}
	}
	
	public static void SaveData()
	{
		string jsonString = JsonMapper.ToJson(UserWord2);
		Tool_TextData.SaveTextFile("UserWordData2.txt",jsonString);
	}
	
	public static void deleteAllWordData()
	{	
		// An empty string makes the next LoadData leave the lists as they are.
		string jsonString = string.Empty;
		Tool_TextData.SaveTextFile("UserWordData2.txt",jsonString);		
		UserWord2.EnglishList.Clear();
		UserWord2.ChineseList.Clear();
		UserWord2.DescriptionList.Clear();
	}
}
