/*
 * Row for one saved wrong word: DataLoad copies entry SetId from the shared WrongWordData lists,
 * and the delete and voice buttons hand this row to assigned handlers, doing nothing when none is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class UI_WrongWord : MonoBehaviour
{
    //現在の単語情報
    public int Id;//IDを保持
    public Text WrongWord;
    public Text Description;
    public Text Count;
    public Text wordNum;
    public delegate void OnBtnEvent(UI_WrongWord CustomWordObj);
    public OnBtnEvent OnDelEvent;
    public OnBtnEvent OnPlayVoiceEvent;

    public void DataLoad(int SetId)
    {
        Id = SetId;
        // Id is the index into both lists.
        WrongWord.text = WrongWordData.WrongWord.EnglishList[Id];
        Description.text = WrongWordData.WrongWord.DescriptionList[Id];
    }

    public void OnDelWordBtn()
    {
        if (OnDelEvent != null)
        {
            OnDelEvent(this);
        }
    }

    public void OnPlayVoiceBtn()
    {
        if (OnPlayVoiceEvent != null)
        {
            OnPlayVoiceEvent(this);
        }
    }
}
