/*
 * One result row: DataLoad or DataLoadPageGame fill it from a shared VocabularyData and an
 * answer-result array at index SetId. Its two buttons pass the row itself to whichever handler was
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_WordReview : MonoBehaviour
{
    public int id;//IDを保持
    public Text Word;
    public Text Description;
    public Image UICorrect;
    public Sprite[] CorrectSprite;
    public GameObject AddWordBtn;
    public delegate void OnBtnEvent(UI_WordReview WordReviewObj);
    public OnBtnEvent OnAddEvent;
    public OnBtnEvent OnPlayVoiceEvent;

    /// <summary>
    /// CorrectSprite index 1 marks a correct answer and index 0 an incorrect one; SetId must be
    /// valid in all three arrays.
    /// </summary>
    public void DataLoad(int SetId, VocabularyData QuestionData)
    {
        id = SetId;
        Word.text = QuestionData.EnglishList[SetId];
        Description.text = QuestionData.DescriptionList[SetId];
        if (AnsResultData.AnsCorrect[SetId] == true)
        {
            UICorrect.sprite = CorrectSprite[1];
        }
        else
        {
            UICorrect.sprite = CorrectSprite[0];
        }
        // Chapters 7 and 10 hide the add-word button; other chapters leave it as it was.
        if (GameData.Chapter == 7 || GameData.Chapter == 10)
        {
            AddWordBtn.SetActive(false);
        }
    } 

    //ページゲーム用
    public void DataLoadPageGame(int SetId, VocabularyData QuestionData)
    {
        // Same as DataLoad but reads PageAnsCorrect and never touches AddWordBtn.
        id = SetId;
        Word.text = QuestionData.EnglishList[SetId];
        Description.text = QuestionData.DescriptionList[SetId];
        if (AnsResultData.PageAnsCorrect[SetId] == true)
        {
            UICorrect.sprite = CorrectSprite[1];
        }
        else
        {
            UICorrect.sprite = CorrectSprite[0];
        }
    }

    //カスタム単語に追加
    public void OnAddWordBtn()
    {
        // With no handler assigned, the button does nothing.
        if (OnAddEvent != null)
        {
            OnAddEvent(this);
        }
    }
    //ボイス再生
    public void OnPlayVoiceBtn()
    {
        if (OnPlayVoiceEvent != null)
        {
            OnPlayVoiceEvent(this);
        }
    }
}
