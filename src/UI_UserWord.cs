/*
 * Fills one row of a user word list with an English word and its description, and forwards delete
 * and play-voice taps to subscribed callbacks. DataLoad reads entry Id from one of eight word-book
 * stores, chosen by the static Main_UserWord.BookNumber.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class UI_UserWord : MonoBehaviour {

	public int Id;
	public Text CustomWord;
	public Text Description;

	public Text wordNum;

	/// <summary>
	/// Both buttons pass this row, so a handler can read Id to know which entry was tapped.
	/// </summary>
	public delegate void OnBtnEvent(UI_UserWord CustomWordObj);
	public OnBtnEvent OnDelEvent;
	public OnBtnEvent OnPlayVoiceEvent;

	/// <summary>
	/// The book comes from Main_UserWord.BookNumber, and a value outside 1 to 8 leaves both texts
	/// unchanged while Id is still stored. For book 3 and Id 5, the row shows the sixth English
	/// entry and description of UserCreatWordData3.
	/// </summary>
	public void DataLoad(int SetId, int BookNum)
	{
		Id = SetId;
		if (Main_UserWord.BookNumber == 1)
		{
			CustomWord.text = UserCreatWordData.CustomWord.EnglishList[Id];
			Description.text = UserCreatWordData.CustomWord.DescriptionList[Id];
		}
		else if (Main_UserWord.BookNumber == 2)
		{
			CustomWord.text = UserCreatWordData2.CustomWord.EnglishList[Id];
			Description.text = UserCreatWordData2.CustomWord.DescriptionList[Id];
		}
		else if (Main_UserWord.BookNumber == 3)
		{
			CustomWord.text = UserCreatWordData3.CustomWord.EnglishList[Id];
			Description.text = UserCreatWordData3.CustomWord.DescriptionList[Id];
		}
		else if (Main_UserWord.BookNumber == 4)
		{
			CustomWord.text = UserCreatWordData4.CustomWord.EnglishList[Id];
			Description.text = UserCreatWordData4.CustomWord.DescriptionList[Id];
		}
		else if (Main_UserWord.BookNumber == 5)
		{
			CustomWord.text = UserCreatWordData5.CustomWord.EnglishList[Id];
			Description.text = UserCreatWordData5.CustomWord.DescriptionList[Id];
		}
		else if (Main_UserWord.BookNumber == 6)
		{
			CustomWord.text = UserCreatWordData6.CustomWord.EnglishList[Id];
			Description.text = UserCreatWordData6.CustomWord.DescriptionList[Id];
		}
		else if (Main_UserWord.BookNumber == 7)
		{
			CustomWord.text = UserCreatWordData7.CustomWord.EnglishList[Id];
			Description.text = UserCreatWordData7.CustomWord.DescriptionList[Id];
		}
		else if (Main_UserWord.BookNumber == 8)
		{
			CustomWord.text = UserCreatWordData8.CustomWord.EnglishList[Id];
			Description.text = UserCreatWordData8.CustomWord.DescriptionList[Id];
		}
	}


	public void OnDelWordBtn()
	{
		if(OnDelEvent != null){
			OnDelEvent(this);
		}
	}

	public void OnPlayVoiceBtn()
	{
		if(OnPlayVoiceEvent != null){
			OnPlayVoiceEvent (this);
		}
	}

}
