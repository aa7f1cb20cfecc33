/*
 * Keeps one word list in a static _UserCreatWordData whose English, Chinese and description lists
 * stay aligned by index. It loads and saves the list as LitJson text in UserCreatWord.txt, and
 * adds, edits or removes an entry at the same index in all three lists. Only EditCustomWord and
 * deleteAllWordData write the file themselves; after AddCustomWord or DelCustomWord the caller
 * must call SaveData to keep the change.
 */
using UnityEngine;

/// <summary>
/// Static store for one word list, saved as JSON in UserCreatWord.txt; the three lists must always
/// change together.
/// </summary>
public class UserCreatWordData : MonoBehaviour {
	public static _UserCreatWordData CustomWord = new _UserCreatWordData();

	public static void LoadData()
	{
		string text = Tool_TextData.LoadTextFile("UserCreatWord.txt");
		// A missing or emptied file gives an empty string, so the current store is kept as it is.
		if (text != null && text != string.Empty){
			CustomWord = LitJson.JsonMapper.ToObject<_UserCreatWordData>(text); 
		}
	}

	/// <summary>
	/// Returns 1 when added, 0 when the exact English text is already present, and -1 when the list
	/// already holds GameData.WordMaxCount words; the size check comes first, so a duplicate in a
	/// full list gives -1.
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
			CustomWord.EnglishList.RemoveAt(index);
			CustomWord.ChineseList.RemoveAt(index);
			CustomWord.DescriptionList.RemoveAt(index);
		}
	}

	/// <summary>
	/// Only a negative index is skipped; an index at or past Count throws.
	/// </summary>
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
		Tool_TextData.SaveTextFile("UserCreatWord.txt", jsondata);
	}

	public static void deleteAllWordData(){
		string data = string.Empty;
		Tool_TextData.SaveTextFile("UserCreatWord.txt", data);
		CustomWord.EnglishList.Clear();
		CustomWord.ChineseList.Clear(); 
		CustomWord.DescriptionList.Clear(); 
	}
}
