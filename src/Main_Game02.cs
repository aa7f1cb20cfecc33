using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spelling game (mode 2): each word's meaning is shown, and the player spells its English with
/// UI_SpellButton letter keys; a wrong spelling counts as a miss.
/// </summary>
public class Main_Game02 : MonoBehaviour {
	public enum Process
	{
		Ready,
		Question,
		wait
	}
	public Process MyProcess;
	private VocabularyData QuestionData = new VocabularyData();         //題目資料參考
	private int QuestionProgress = 0;   //過關進度
	private int QuestionMaxNum;          //問題最大數
	private string Answer;               //正確拼字
	private string Spelled = string.Empty;  //已拼出的字母
	public Text Question;                //題目(中文)
	public Text Description;             //文字描述
	public Text QuestionCountText;       //題目總數
	public Text SpellText;               //已拼出的字母
	public Text TimeText;
	public UI_SpellButton[] SpellButtons;  //字母按鈕
	public UINumber ScoreNumber;         //計分器
	public UI_ResultPage ResultPageObj;  //帳單結算畫面
	private float MaxTime = 10f;      //最大時間
	private float NowTime = 10f;      //目前時間
	private float SecondsPerLetter = 4f;  //每個字母的時間(秒)

	void Start () {
		// Loads as Main_Game01.BGImageSet does: 30 questions on a page, else 10.
		if (GameData.IsPageGame == true) {
			QuestionMaxNum = 30;
			QuestionData.LoadPageChallengeData();
		} else {
			QuestionMaxNum = 10;
			if (GameData.Chapter == 7 || GameData.Chapter == 10) {
				QuestionData.LoadData_CustomWord ();
			} else if (GameData.Chapter == 9) {
				QuestionData.LoadData_mission(GameData.Stage);
			} else {
				QuestionData.LoadData(GameData.Chapter,GameData.Stage);
			}
		}
		AnsResultData.ResetData();
		ResultPageObj.QuestionData = QuestionData;
		for (int i = 0; i < SpellButtons.Length; i++) {
			SpellButtons[i].OnStageBtn = OnSpellBtn;
		}
		ScoreNumber.SetNumber(0);
		QuestionSet();
	}

	void Update () {
		if (MyProcess == Process.Question) {
			// The whole clock lasts SecondsPerLetter for each letter of the word.
			NowTime -= Time.deltaTime * MaxTime / (SecondsPerLetter * Answer.Length);
			if (NowTime < 0) {
				NowTime = 0;
				AnswerCheck();
			}
			TimeText.text = NowTime.ToString("0.0");
		}
	}

	/// <summary>
	/// Shows the next word's meaning and its letters, shuffled, on the first keys.
	/// </summary>
	private void QuestionSet(){
		QuestionCountText.text = (QuestionProgress + 1) + " /" + QuestionMaxNum;
		Answer = QuestionData.EnglishList[QuestionProgress];
		Question.text = QuestionData.ChineseList[QuestionProgress];
		Description.text = string.Empty;
		Spelled = string.Empty;
		SpellText.text = string.Empty;
		List<char> letters = new List<char>(Answer);
		for (int i = 0; i < SpellButtons.Length; i++) {
			SpellButtons[i].gameObject.SetActive(i < Answer.Length);
			if (i < Answer.Length) {
				int ran = Random.Range(0, letters.Count);
				SpellButtons[i].Alphabet.text = letters[ran].ToString();
				letters.RemoveAt(ran);
			}
		}
		QuestionProgress += 1;
		NowTime = MaxTime;
		MyProcess = Process.Question;
	}

	/// <summary>
	/// A tapped key adds its letter; the word is checked once it has as many letters as the answer.
	/// </summary>
	public void OnSpellBtn(UI_SpellButton Btn){
		if (MyProcess == Process.Question) {
			Spelled += Btn.Alphabet.text;
			SpellText.text = Spelled;
			if (Spelled.Length >= Answer.Length) {
				AnswerCheck();
			}
		}
	}

	private void AnswerCheck(){
		MyProcess = Process.wait;
		bool correct = Spelled == Answer && AnsResultData.AnswerCheck(NowTime) > 0;
		if (correct) {
			AnsResultData.CorrectCount++;
		}
		if (GameData.IsPageGame == false) {
			AnsResultData.AnsCorrect [QuestionProgress - 1] = correct;
		} else {
			AnsResultData.PageAnsCorrect [QuestionProgress - 1] = correct;
		}
		ScoreNumber.SetNumber(AnsResultData.score);
		StartCoroutine(AnswerResultShow());
	}

	/// <summary>
	/// Shows the right spelling, then the next word or the result page.
	/// </summary>
	private IEnumerator AnswerResultShow(){
		SpellText.text = Answer;
		Description.text = QuestionData.DescriptionList[QuestionProgress - 1];
		yield return new WaitForSeconds(1f);
		if (QuestionProgress < QuestionMaxNum) {
			QuestionSet();
		} else {
			ResultPageObj.Show();
		}
	}
}
