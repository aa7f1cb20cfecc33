/*
 * Holds word book 3 as three parallel string lists in a shared static object, where entry i of
 * each list describes one word, and stores it as JSON text in UserWordData3.txt. LoadData replaces
 * the object from the file. Adding and deleting change only memory, so SaveData must be called
 * before a change reaches the file.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class _UserWordData3
{	
	public List<string>EnglishList=new List<string>();
	public List<string>ChineseList=new List<string>();
	public List<string>DescriptionList=new List<string>();
}

public class UserWordData3 : MonoBehaviour
{	
	public static _UserWordData3 UserWord3=new _UserWordData3();
	

	
	public static void LoadData()
	{
		string JsonString=Tool_TextData.LoadTextFile("UserWordData3.txt");
		// A null or empty result keeps the current lists, and this matches the blank file that
		// deleteAllWordData writes.
		if(JsonString!=null&&JsonString!=string.Empty)
		{		
			UserWord3=JsonMapper.ToObject<_UserWordData3>(JsonString);
		}
	}
	
	public static int AddUserWordData3(string English,string Chinese,string Description)
	{
		int result=0;
		int tempIndex=UserWord3.EnglishList.IndexOf(English);
		// Capacity is checked before duplicates, so a full book returns -1 even for a word it
		// already holds. Otherwise the result is 1 when the word is added and 0 when it is a
		// duplicate.
		if(UserWord3.EnglishList.Count<GameData.WordMaxCount){
			if(tempIndex<0){
				UserWord3.EnglishList.Add(English);
				UserWord3.ChineseList.Add(Chinese);
				UserWord3.DescriptionList.Add(Description);
				print("移動到單字本3成功!");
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
		if(UserWord3.EnglishList.IndexOf(English)<0)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	public static void DelUserWord3(string English)
	{
		int tempIndex=UserWord3.EnglishList.IndexOf(English);
		// An unknown word is ignored, and removing the same index from all three lists keeps them
		// aligned.
		if(tempIndex>=0)
		{
			UserWord3.EnglishList.RemoveAt(tempIndex);
			UserWord3.ChineseList.RemoveAt(tempIndex);
			UserWord3.DescriptionList.RemoveAt(tempIndex);
			
		}
	}
	
	public static void SaveData()
	{
		string jsonString = JsonMapper.ToJson(UserWord3);
		Tool_TextData.SaveTextFile("UserWordData3.txt",jsonString);
	}
	
	public static void deleteAllWordData()
	{	
		// An empty string makes the next LoadData leave the lists as they are.
		string jsonString = string.Empty;
		Tool_TextData.SaveTextFile("UserWordData3.txt",jsonString);		
		UserWord3.EnglishList.Clear();
		UserWord3.ChineseList.Clear();
		UserWord3.DescriptionList.Clear();
	}
}
