using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// The missed-words list: one UI_WrongWord row per word in WrongWordData, with delete and play.
/// </summary>
public class Main_WrongWord : MonoBehaviour {

	List<UI_WrongWord> WordObjs = new List<UI_WrongWord>();
	float WordObj_High = 200.0f;

	public AudioSource Voice_AudioPlayer;

	//單字本內容
	public GameObject WordObj_Prefab;
	public RectTransform WordLibContent;

	void Start()
	{
		WrongWordData.LoadData();
		WordListLoad();
	}

	/// <summary>
	/// Shows one row per word; rows are made as needed and reused, and the rest are hidden, so each
	/// row's Id is again its place in the list.
	/// </summary>
	void WordListLoad()
	{
		int WordCount = WrongWordData.WrongWord.EnglishList.Count;
		for(int i = WordObjs.Count ; i < WordCount ; i++)
		{
			GameObject NewObj = (GameObject) Instantiate(WordObj_Prefab);
			NewObj.transform.parent = WordLibContent.transform;
			NewObj.transform.localPosition = new Vector2(18.0f , -190.0f - (WordObj_High * i) );

			UI_WrongWord TempScript = NewObj.GetComponent<UI_WrongWord>();
			TempScript.OnDelEvent += new UI_WrongWord.OnBtnEvent(OnDelObj);
			TempScript.OnPlayVoiceEvent += new UI_WrongWord.OnBtnEvent(OnPlayVoice);
			TempScript.wordNum.text = "" + (i+1);
			WordObjs.Add(TempScript);
		}
		for(int i = 0 ; i < WordObjs.Count ; i++)
		{
			WordObjs[i].gameObject.SetActive(i < WordCount);
			if(i < WordCount)
			{
				WordObjs[i].DataLoad(i);
			}
		}
	}

	void OnDelObj(UI_WrongWord WordObj)
	{
		WrongWordData.DelWrongWord(WordObj.Id);
		WrongWordData.SaveData();
		WordListLoad();
	}

	void OnPlayVoice(UI_WrongWord WordObj)
	{
		// Clips are looked up by the word text itself.
		Voice_AudioPlayer.PlayOneShot((AudioClip) Resources.Load("Sound/Voice/" + WordObj.WrongWord.text));
	}

	public void BackToMenu()
	{
		SceneManager.LoadScene("Scene_Menu");
	}
}
