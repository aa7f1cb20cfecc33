/*
 * Holds word book 1 as three parallel string lists in a shared static object, where entry i of
 * each list describes one word, and stores it as JSON text in UserWordData1.txt. LoadData replaces
 * the object from the file. Adding and deleting change only memory, so SaveData must be called
 * before a change reaches the file.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class _UserWordData1
{	
	public List<string>EnglishList=new List<string>();
	public List<string>ChineseList=new List<string>();
	public List<string>DescriptionList=new List<string>();
}

public class UserWordData1 : MonoBehaviour
{	
	public static _UserWordData1 UserWord1=new _UserWordData1();
	
	public static void LoadData()
	{
		string JsonString=Tool_TextData.LoadTextFile("UserWordData1.txt");
		// A null or empty result keeps the current lists, and this matches the blank file that
		// deleteAllWordData writes.
		if(JsonString!=null&&JsonString!=string.Empty)
		{		
			UserWord1=JsonMapper.ToObject<_UserWordData1>(JsonString);
		}
	}
	
	public static int AddUserWordData1(string English,string Chinese,string Description)
	{
		int result=0;
		int tempIndex=UserWord1.EnglishList.IndexOf(English);
		// Capacity is checked before duplicates, so a full book returns -1 even for a word it
		// already holds. Otherwise the result is 1 when the word is added and 0 when it is a
		// duplicate.
		if(UserWord1.EnglishList.Count<GameData.WordMaxCount){
			if(tempIndex<0){
				UserWord1.EnglishList.Add(English);
				UserWord1.ChineseList.Add(Chinese);
				UserWord1.DescriptionList.Add(Description);
				print("移動到單字本1成功!");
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
		if(UserWord1.EnglishList.IndexOf(English)<0)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	public static void DelUserWord1(string English)
	{
		int tempIndex=UserWord1.EnglishList.IndexOf(English);
		// An unknown word is ignored, and removing the same index from all three lists keeps them
		// aligned.
		if(tempIndex>=0)
		{
			UserWord1.EnglishList.RemoveAt(tempIndex);
			UserWord1.ChineseList.RemoveAt(tempIndex);
			UserWord1.DescriptionList.RemoveAt(tempIndex);			
		}
	}
	
	public static void SaveData()
	{
		string jsonString = JsonMapper.ToJson(UserWord1);
		Tool_TextData.SaveTextFile("UserWordData1.txt",jsonString);
	}
	
	public static void deleteAllWordData()
	{	
		// An empty string makes the next LoadData leave the lists as they are.
		string jsonString = string.Empty;
		Tool_TextData.SaveTextFile("UserWordData1.txt",jsonString);		
		UserWord1.EnglishList.Clear();
		UserWord1.ChineseList.Clear();
		UserWord1.DescriptionList.Clear();
	}
}
