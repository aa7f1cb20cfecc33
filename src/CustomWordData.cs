/*
 * Keeps a user word list in memory as three parallel string lists and saves it to CustomWords.txt
 * as JSON using LitJson. The public methods keep the three lists aligned by adding and removing at
 * the same index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Index i in all three lists describes the same word. Any change must touch all three lists.
/// </summary>
public class _CustomWordData
{
    public List<string> EnglishList = new List<string>();
    public List<string> ChineseList = new List<string>();
    public List<string> DescriptionList = new List<string>();
}

public class CustomWordData : MonoBehaviour
{
    public static _CustomWordData CustomWord=new _CustomWordData();

    /// <summary>
    /// If the file is null or empty, the current in-memory list stays as it is.
    /// </summary>
    public static void LoadData()
    {
        string TextData = Tool_TextData.LoadTextFile("CustomWords.txt");
        if (TextData != null && TextData!=string.Empty)
        {
            CustomWord = JsonMapper.ToObject<_CustomWordData>(TextData);
        }
    }

    /// <summary>
    /// The capacity check runs before the duplicate check. A full list therefore returns -1 even
    /// for a word it already holds. The English match is exact and case-sensitive.
    /// </summary>
    public static int AddCustomWord(string English, string Chinese, string Description)
    {
        //0:已存在 1:已新增 -1:容量不足
        int temp = 0;
        int index = CustomWord.EnglishList.IndexOf(English);
        if (CustomWord.EnglishList.Count < GameData.WordMaxCount)
        {

            if (index < 0)
            {
                CustomWord.EnglishList.Add(English);
                CustomWord.ChineseList.Add(Chinese);
                CustomWord.DescriptionList.Add(Description);
                temp = 1;
            }
            else
                temp = 0;
        }
        else
        {
            temp = -1;
        }
        return temp;
    }

    public static bool CheckIfExistWord(string English)
    {
        int index = CustomWord.EnglishList.IndexOf(English);
        if (index < 0)
            return false;
        else
            return true;
    }

    public static void DelCustomWord(string English)
    {
        int index = CustomWord.EnglishList.IndexOf(English);
        if (index >= 0)
        {
            CustomWord.EnglishList.RemoveAt(index);
            CustomWord.ChineseList.RemoveAt(index);
            CustomWord.DescriptionList.RemoveAt(index);
        }
    }

    /// <summary>
    /// RemoveAt throws if the index is at or past Count. Negative values are simply ignored.
    /// </summary>
    public static void DelCustomWord(int index)
    {
        if (index >= 0)
        {
            CustomWord.EnglishList.RemoveAt(index);
            CustomWord.ChineseList.RemoveAt(index);
            CustomWord.DescriptionList.RemoveAt(index);
        }
    }
    
    public static void SaveData()
    {
        string TextData = LitJson.JsonMapper.ToJson(CustomWord);
        Tool_TextData.SaveTextFile("CustomWords.txt", TextData);
    }
    /// <summary>
    /// Writes an empty file, which LoadData treats as having no data.
    /// </summary>
    public static void deleteAllWordData()
    {
        string TextData = string.Empty;
        Tool_TextData.SaveTextFile("CustomWords.txt", TextData);
        CustomWord.EnglishList.Clear();
        CustomWord.ChineseList.Clear();
        CustomWord.DescriptionList.Clear();
    }
}
