/*
 * Fills one row's two texts from one of six static word stores, chosen by a book number. It
 * forwards its delete and play-voice button presses, passing the row itself, to whatever handlers
 * the owning screen attached.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Row showing one word of the book open in Main_CustomWord.
/// </summary>
public class UI_CustomWord : MonoBehaviour {

	/// <summary>
	/// DataLoad sets this to the entry's index, so a handler that receives the row can find the
	/// entry it shows.
	/// </summary>
	public int Id;
	public Text CustomWord;
	public Text Description;

	public Text wordNum;

	public delegate void OnBtnEvent(UI_CustomWord CustomWordObj);
	public OnBtnEvent OnDelEvent;
	public OnBtnEvent OnPlayVoiceEvent;

	/// <summary>
	/// Shows entry index of book bookNum: 1 the custom words, 2 the wrong words, 3 to 6 the
	/// user word books 1 to 4.
	/// </summary>
	public void DataLoad(int index, int bookNum)
	{
		Id = index;
		// A bookNum outside 1 to 6 sets only Id, and the texts keep what they showed before; an
		// index past the chosen list's end throws.
		if (bookNum == 1)
		{
			CustomWord.text = CustomWordData.CustomWord.EnglishList[Id];
			Description.text = CustomWordData.CustomWord.DescriptionList[Id];
		}
		else if (bookNum == 2)
		{
			CustomWord.text = WrongWordData.WrongWord.EnglishList[Id];
			Description.text = WrongWordData.WrongWord.DescriptionList[Id];
		}
		else if (bookNum == 3)
		{
			CustomWord.text = UserWordData1.UserWord1.EnglishList[Id];
			Description.text = UserWordData1.UserWord1.DescriptionList[Id];
		}
		else if (bookNum == 4)
		{
			CustomWord.text = UserWordData2.UserWord2.EnglishList[Id];
			Description.text = UserWordData2.UserWord2.DescriptionList[Id];
		}
		else if (bookNum == 5)
		{
			CustomWord.text = UserWordData3.UserWord3.EnglishList[Id];
			Description.text = UserWordData3.UserWord3.DescriptionList[Id];
		}
		else if (bookNum == 6)
		{
			CustomWord.text = UserWordData4.UserWord4.EnglishList[Id];
			Description.text = UserWordData4.UserWord4.DescriptionList[Id];
		}
	}


	public void OnDelWordBtn()
	{
		// With no handler attached, a tap does nothing.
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
