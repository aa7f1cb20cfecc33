/*
 * Holds a user-made word list as three parallel string lists, one index per word for its English,
 * Chinese and description, saved as JSON in UserCreatWord3.txt. LoadData replaces the static
 * CustomWord from the file, and the other methods change it in memory. EditCustomWord calls
 * SaveData itself, but after AddCustomWord or DelCustomWord the caller must call SaveData to keep
 * the change.
 */
using System.Collections.Generic;
using UnityEngine;

public class _UserCreatWordData3{
	public List<string> EnglishList = new List<string>();
	public List<string> ChineseList = new List<string>();
	public List<string> DescriptionList = new List<string>();
}
public class UserCreatWordData3 : MonoBehaviour {
	public static _UserCreatWordData3 CustomWord = new _UserCreatWordData3();

	public static void LoadData()
	{
		string text = Tool_TextData.LoadTextFile("UserCreatWord3.txt");
		if (text != null && text != string.Empty){
			// A null or empty file text keeps the current CustomWord, so having no saved data
			// leaves the empty starting lists.
			CustomWord = LitJson.JsonMapper.ToObject<_UserCreatWordData3>(text); 
		}
	}

	/// <summary>
	/// Returns 1 on append, 0 if the English text is already listed, and -1 once the count reaches
	/// GameData.WordMaxCount; the cap is tested first, so a duplicate on a full list gives -1.
	/// </summary>
	public static int AddCustomWord(string English, string Chinese, string Description){
		int _Add = 0;
		int index = CustomWord.EnglishList.IndexOf(English);
		if(CustomWord.EnglishList.Count < GameData.WordMaxCount){
			if(index < 0){
				CustomWord.EnglishList.Add(English);
				CustomWord.ChineseList.Add(Chinese);
				CustomWord.DescriptionList.Add(Description);
				_Add = 1;
			}
			else{
				_Add = 0;
			}
		}
		else{
			_Add = -1;
		}
		return _Add;
	}
	
	public static bool CheckIfExistWord(string English){
		if(CustomWord.EnglishList.IndexOf(English) < 0){
			return false;
		}
		return true;
	}
	
	public static void DelCustomWord(string English){
		int index = CustomWord.EnglishList.IndexOf(English);
		if(index >= 0){
			// Removing the same index from all three lists keeps their entries aligned.
			CustomWord.EnglishList.RemoveAt(index);
			CustomWord.ChineseList.RemoveAt(index);
			CustomWord.DescriptionList.RemoveAt(index);
		}
	}

	public static void DelCustomWord(int index){
		if(index >= 0){
			CustomWord.EnglishList.RemoveAt(index);
			CustomWord.ChineseList.RemoveAt(index);
			CustomWord.DescriptionList.RemoveAt(index);
		}
	}

	public static void EditCustomWord(string English, string Chinese, string Description, int index){
		CustomWord.EnglishList[index] = English;
		CustomWord.ChineseList[index] = Chinese;
		CustomWord.DescriptionList[index] = Description;
		SaveData();
	}

	public static void SaveData(){
		string jsondata = LitJson.JsonMapper.ToJson(CustomWord);
		Tool_TextData.SaveTextFile("UserCreatWord3.txt", jsondata);
	}

	public static void deleteAllWordData(){
		string data = string.Empty;
		// An empty file makes a later LoadData keep the empty lists.
		Tool_TextData.SaveTextFile("UserCreatWord3.txt", data);
		CustomWord.EnglishList.Clear();
		CustomWord.ChineseList.Clear(); 
		CustomWord.DescriptionList.Clear(); 
	}
}
