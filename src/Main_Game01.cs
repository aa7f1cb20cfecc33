/*
 * Runs one multiple-choice vocabulary round: a word is shown, four buttons offer its meaning, and
 * a draining timer limits each answer. Start picks the background, question data, music and
 * volumes from GameData and PlayerPrefs, then InScene plays the intro countdown and shows the
 * first question. MyProcess gates everything: Update drains time and the buttons respond only in
 * Question. AnswerCheck switches to wait, scores through AnsResultData and starts
 * AnswerResultShow, which chains into QuestionResetShow for the next question or QuestionToResult
 * for the result page. QuestionSet runs once per question because it advances QuestionProgress and
 * WrongDataId.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Main_Game01 : MonoBehaviour {
	/// <summary>
	/// Round state. Ready holds until the intro ends, only Question drains the timer and accepts
	/// answers, wait covers the result animations, and Pause is entered only from Question.
	/// </summary>
	public enum Process
	{
		Ready,
		Question,
		wait,
		Pause
	}
	public Process MyProcess;
	private VocabularyData QuestionData = new VocabularyData();         //題目資料參考
	/// <summary>
	/// QuestionSet resets this to true for every question, so the prompt is the English word and
	/// the choices are Chinese meanings.
	/// </summary>
	private bool QuestionIsEnglish = true;   //true=題目是英語,問題描述是中文
		
	public bool m_isTestMode;                          //任務及章節測驗Mode
	/// <summary>
	/// Counts questions already put on screen; QuestionSet increments it, so while a question is
	/// live its index is QuestionProgress - 1.
	/// </summary>
	private int QuestionProgress = 0;   //過關進度
	/// <summary>
	/// Never reset; each QuestionSet consumes three entries, so question n uses wrong-answer
	/// entries 3(n-1) to 3(n-1)+2, and a 30-question round needs 90 entries.
	/// </summary>
	private int WrongDataId = 0;        //亂數選取錯誤答案的位置
	private int AnswerId = 0;           //正確答案ID
	/// <summary>
	/// Set to -1 when the timer runs out.
	/// </summary>
	private int selectId;                //選擇答案ID
	/// <summary>
	/// -1 for a wrong pick or a timeout; otherwise the rating returned by
	/// AnsResultData.AnswerCheck, where 1 to 3 select the praise sprite.
	/// </summary>
	private int AnsResult = 0;           //回答結果，用以決定CAT表演何種反應
	public GameObject Blackboard;        //題目底板
	private string Voicestring;          //題目路徑
	public Text Question;                //題目
	public Text Description;             //文字描述
	public Text QuestionCountText;       //題目總數
	public Button VoiceBtn;              //重播語音按鈕
	/// <summary>
	/// Index into Cats of the pose currently shown.
	/// </summary>
	private int NowCatId = 0;
	public GameObject[] Cats;            //CAT角色
	public Image TimeBar;                //題目時間顏色變化
	public Sprite[] TimeBarSprite;
	public Text TimeText;
	/// <summary>
	/// Time units drained per real second; with 10 units the player has 10 / 1.25 = 8 seconds per
	/// question.
	/// </summary>
	private float TimeRate = 1.25f;   //時間Rate
	private float MaxTime = 10f;      //最大時間
	private float NowTime = 10f;      //目前時間
	public UINumber ScoreNumber;         //計分器
	private Tool_iTween[] AnswerObj = new Tool_iTween[4];    //四個答案按鈕
	public Button[] AnswerBtn;           //四個答案按鈕
	public Text[] AnswerText;            //答案文字
	public Sprite[] AnswerBG;            //按鈕彩色&黑色背景
	public GameObject AnswerArea;        //答案底板(安置答案按鈕位置)
	public GameObject SelectArea;        //選擇答案底板(答對答錯位置)
	public Tool_iTween CorrectAnswerObj; //答錯-螢幕上方顯示的正確答案
	public Text CorrectAnswerText;       //文字
	public UINumber AddScoreNumber;      //答對-增加的數量
	public Tool_iTween UI_Correct;       //答對開動畫
	public Tool_iTween UI_Wrong;         //答錯開動畫
	public Image UI_AnsResult;           //答對得高分會出現
	public Sprite[] AnsResultSprite;
	public Tool_iTween UIFinish;         //過關結束畫面
	public UI_ResultPage ResultPageObj;  //帳單結算畫面

	public AudioClip SE_Curtain;         //開局布幕拉起聲
	public AudioClip SE_Countdown;       //倒數音效
	public AudioClip SE_OK;              //按下按鍵按鈕音效
	public AudioClip SE_AnswerShow;      //單字題重新出題時的聲音
	public AudioClip SE_AnswerOut;       //答題後(不管答對or答錯)答案離開時產生的聲音
	public AudioClip SE_AnswerCorrect;   //答對獎勵音效
	public AudioClip SE_AnswerWrong;     //答錯答案音效
	public AudioClip SE_EndGame;         //過關結束音效
	public AudioClip SE_NoTime;          //時間只剩3秒時的警告音效

	private bool isPlayNoTime = false;   //時間警告音效是否已播放
	public AudioClip BG_NormalGame;      //遊戲中BGM
	public AudioClip BG_CustomGame;      //遊戲中BGM 字庫背景
	public AudioClip BG_MissionGame;     //Mission遊戲中BGM

	public GameObject RewardButton;      //獎勵按鈕
	public AudioSource SE_AudioPlayer;   //音效播放器
	public AudioSource BG_AudioPlayer;   //音樂播放器
	public AudioSource Voice_AudioPlayer;//發音音效播放器

	public Text WordReviewTitle;         //單字回顧標題

	public GameObject Count3;            //開局倒數計時3
	public GameObject Count2;            //開局倒數計時2
	public GameObject Count1;            //開局倒數計時1
	public GameObject GameStartShow;     //開局倒數畫面
	/// <summary>
	/// Set by BGImageSet: 30 for page games, 10 otherwise.
	/// </summary>
	private int QuestionMaxNum;          //問題最大數
	public Image NewBG;                  //背景
	public RectTransform Cat;            //Cat位置
	public GameObject GamePauseView;     //遊戲暫停畫面
	public Image UserFace;               //玩家大頭貼
	/// <summary>
	/// //螢幕長比例設置
	/// </summary>
	public RectTransform Rec_Top;        //螢幕頂部資訊列
	public RectTransform Rec_BlackBoard; //單字黑板
	public RectTransform Rec_Cat;        //Cat
	public RectTransform Rec_PlayOSBtn;  //播放語音按鈕
	public Transform Rec_StartShow;      //開局倒數動畫位置
	public RectTransform Rec_ResultPage; //帳單結算畫面
	public RectTransform Rec_Scroll;     //帳單結算畫面-已回顧字彙列表
	public RectTransform Rec_PauseBtn;   //螢幕右上角的暫停按鈕
	// Use this for initialization
	void Start () {
		// BGImageSet must run first: it sets QuestionMaxNum and loads QuestionData, and
		// QuestionSet inside InScene needs both.
		BGImageSet();
		AudioPlayerSet();
		MusicSet();
		LanguageSet();

		//任務模式
		if(GameData.Chapter == 9){
			QuestionIsEnglish = true;
		}

		// Called before the first AnswerCheck writes any result.
		AnsResultData.ResetData();
		ResultPageObj.QuestionData = QuestionData;  //將題目資料代入，用來顯示答對答錯及播放語音
		// Fills AnswerObj, which AnswerResultShow indexes.
		UIInitialize();

		StartCoroutine(InScene());  //關卡準備時間

		// Resources.Load returns null when the file for this face number is missing.
		UserFace.sprite = Resources.Load<Sprite> ("LoadImage/AllFace/Face_" + GameData.UserFaceNum);
	}

	/// <summary>
	/// 各項初始化
	/// </summary>
	private void UIInitialize(){	//各項初始化
		// Requires at least four AnswerBtn entries, each carrying a Tool_iTween.
		for(int i=0;i<4;i++){
			AnswerObj[i] = AnswerBtn[i].GetComponent<Tool_iTween>();
		}
		ScoreNumber.SetNumber(0);

		//設置長比例
		if(GameData.UserScreenRatio > 1.84f){
			// Ratios above 1.84 get the top bar, board, cat and other parts scaled to about
			// 0.85-0.88 and moved; other ratios keep the scene layout.
			Rec_Top.localScale = new Vector2(0.85f,0.85f);
			Rec_Top.localPosition = new Vector2(0f,500f);
			Rec_BlackBoard.localScale = new Vector2(0.88f,0.88f);
			Rec_Cat.localScale = new Vector2(0.88f,0.88f);
			Rec_Cat.localPosition = new Vector2(194f,-313f);
			Rec_PlayOSBtn.localScale = new Vector2(0.86f,0.86f);
			Rec_PlayOSBtn.localPosition = new Vector2(-208f,-369f);
			Rec_StartShow.localScale = new Vector2(0.88f,0.88f);
			Rec_ResultPage.localScale = new Vector2(0.86f,0.86f);
			Rec_PauseBtn.localPosition = new Vector2(234f,442f);

			Debug.Log ("長比例螢幕適配!");
		}

	}

	/// <summary>
	/// Only a running question can be paused. Update stops draining once the state leaves Question,
	/// and setting the volumes to 0 rather than stopping the sources lets the music go on from the
	/// same point.
	/// </summary>
	public void GamePause(){
		if(MyProcess == Process.Question){
			MyProcess = Process.Pause;
			BG_AudioPlayer.volume = 0;
			SE_AudioPlayer.volume = 0;
			GamePauseView.SetActive (true);
		}
	}
	/// <summary>
	/// Returns to Question unconditionally and restores the volumes from PlayerPrefs through
	/// AudioPlayerSet.
	/// </summary>
	public void GameContinue(){
		MyProcess = Process.Question;
		GamePauseView.SetActive (false);
		AudioPlayerSet ();
	}

	void Update () {
		switch(MyProcess)
		{
		case Process.Question:
			//時間倒數
			NowTime -= Time.deltaTime*TimeRate;
			// Clamped to 0 for the display, then -1 is submitted, which never matches AnswerId
			// (0-3), so it scores as wrong.
			if (NowTime < 0){
				NowTime = 0;
				AnswerCheck(-1);
			}else if(NowTime < 3 && isPlayNoTime == false){
				isPlayNoTime = true;
				SE_AudioPlayer.PlayOneShot(SE_NoTime);
				CatActionSet(-2);
			}
			TimeBarSet();
			break;
		}
	}

	/// <summary>
	/// Leaving the app cuts the current time to 1 unit, so a running question times out about 0.8 s
	/// after returning; QuestionSet resets it to 10 for each new question.
	/// </summary>
	void OnApplicationPause(bool paused){
		//離開遊戲設置時間剩1秒
		if (paused) {
			NowTime = 1;
		}
	}

	/// <summary>
	/// 開局倒數並開始遊戲
	/// </summary>
	/// <returns>The scene.</returns>
	private IEnumerator InScene()
	{
		//過場黑布消去，倒數開始
		QuestionSet();
		// QuestionSet ran first, so the first question is already in place while the camera fades
		// in from black over 1.2 s.
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1, 1.2f);
		yield return new WaitForSeconds(0.2f);

		//開始倒數動畫及其聲音播放
		GameStartShow.SetActive (true);
		// Each number appears 0.6 s after the previous tick and its own tick follows 0.2 s later,
		// about 0.8 s per step.
		yield return new WaitForSeconds(0.6f);
		Count3.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		SE_AudioPlayer.PlayOneShot(SE_Countdown);
		yield return new WaitForSeconds(0.6f);
		Count2.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		SE_AudioPlayer.PlayOneShot(SE_Countdown);
		yield return new WaitForSeconds(0.6f);
		Count1.SetActive (true);
		yield return new WaitForSeconds(0.2f);
		SE_AudioPlayer.PlayOneShot(SE_Countdown);
		yield return new WaitForSeconds(0.5f);

		//答題板進入「於螢幕中央」
		SE_AudioPlayer.PlayOneShot(SE_Curtain);
		yield return new WaitForSeconds(0.1f);
		// Music starts only here, after MusicSet in Start picked the clip.
		BG_AudioPlayer.Play ();	//遊戲音樂開始播放
		BlackBoardIN();
		yield return new WaitForSeconds(0.2f);

		//關閉倒數畫面
		GameStartShow.SetActive(false);
		//開啟答案按鈕
		AnswerArea.transform.parent.gameObject.SetActive(true);
		if(QuestionIsEnglish == true){
			yield return new WaitForSeconds(0.2f);
			PlayVoice();
		}

		//結束 等遊戲開始
		yield return new WaitForSeconds(0.2f);
		// Only now do the timer and the answer buttons become live.
		MyProcess = Process.Question;
	}

	/// <summary>
	/// 按下播放語音按鈕
	/// </summary>
	public void OnPlayVoiceBtn(){
		// Replays are ignored during the intro, results and pause.
		if (MyProcess == Process.Question && QuestionIsEnglish == true) {
			PlayVoice ();
		}
	}
		
	/// <summary>
	/// 按下答案ID按鈕
	/// </summary>
	/// <param name="Id">Identifier.</param>
	public void OnAnswerBtn(int Id){
		// The state check drops taps during results and pause, so each question is answered once.
		if (MyProcess == Process.Question) {
			SE_AudioPlayer.PlayOneShot (SE_OK);
			AnswerCheck (Id);
		}
	}
		
	/// <summary>
	/// 答題檢測
	/// </summary>
	/// <param name="InputId">Identifier.</param>
	private void AnswerCheck(int InputId){
		// Stop halts the whole effects source, cutting the low-time warning and any other one-shot
		// still playing on it.
		if (isPlayNoTime == true) {
			isPlayNoTime = false;
			SE_AudioPlayer.Stop();
		}
		//停止過關倒數
		MyProcess = Process.wait;
		selectId = InputId;
		//選擇正確(回傳正確答案ID)
		//選擇錯誤(回傳-1)
		if (selectId == AnswerId) {
			//正確答案
			AnsResult = AnsResultData.AnswerCheck (NowTime);
		}else{
			//錯誤答案  
			AnsResult = -1;
		}

		// Reads AnsResultData.score after the AnswerCheck call above and animates the counter
		// toward it.
		ScoreNumber.NumberTo(0.5f, AnsResultData.score);
		// Only positive ratings count as correct. Index QuestionProgress - 1 is the current
		// question because QuestionSet already advanced the counter, so the first question is
		// stored at index 0. Page games record into PageAnsCorrect, others into AnsCorrect.
		if (AnsResult > 0) {
			//正確ID，轉換為對應的答案評價，計算分數
			if (GameData.IsPageGame == false) {
				AnsResultData.AnsCorrect [QuestionProgress - 1] = true;
			} else {
				AnsResultData.PageAnsCorrect [QuestionProgress - 1] = true;
			}
			AnsResultData.CorrectCount++;
		}else{
			//錯誤ID
			if (GameData.IsPageGame == false) {
				AnsResultData.AnsCorrect [QuestionProgress - 1] = false;
			} else {
				AnsResultData.PageAnsCorrect [QuestionProgress - 1] = false;
			}
		}
		// The coroutine then decides between the next question and the result page.
		StartCoroutine (AnswerResultShow ());
	}
		
	/// <summary>
	/// 答案結果顯示 與 決定新題目開始或結束
	/// </summary>
	private IEnumerator AnswerResultShow(){
		//選擇答案設置在按鈕最上層顯示
		if (selectId >= 0) {
			// A timeout passes -1, so selectId is used as an index only behind a non-negative
			// check or in the correct-answer branch. The chosen button gets AnswerBG[1] and moves
			// under SelectArea; SetParent with false keeps its local position and scale.
			AnswerObj [selectId].GetComponent<Image> ().sprite = AnswerBG [1];
			AnswerObj [selectId].transform.SetParent (SelectArea.transform,false);
		}
		//按鈕位移
		for(int i=0;i<AnswerObj.Length;i++){
			// All four buttons tween to the origin over 0.3 s, matched by the wait below.
			AnswerObj [i].MoveTo (new Vector3 (0, 0, 0), 0.3f);
		}
		yield return new WaitForSeconds(0.3f);
		//隱藏沒被選到的按鈕
		for(int i=0;i<AnswerObj.Length;i++){
			// Hides every button but the chosen one; on a timeout all four are hidden.
			if (i != selectId) {
				AnswerObj [i].gameObject.SetActive (false);
			}
		}
		//如果被選中的答案不正確(被選到的按鈕移除)
		if(AnswerId != selectId && selectId >= 0){
			//動畫彩色變框設置結束
			AnswerObj [selectId].GetComponent<Animator> ().enabled = false;
			// The Animator is off during this squash so it cannot override the scale tween.
			// Afterwards it is re-enabled and the scale reset to 1, so the button is usable next
			// question.
			AnswerObj [selectId].ScaleTo (false, new Vector3 (1, 0, 1), 0.1f);
			yield return new WaitForSeconds(0.1f);
			AnswerObj [selectId].gameObject.SetActive (false);
			//動畫彩色變框重新開啟
			AnswerObj [selectId].GetComponent<Animator> ().enabled = true;

			//復原被選中答案的比例大小
			AnswerObj [selectId].transform.localScale = new Vector3 (1, 1, 1);
		}
		//結果顯示
		switch(AnsResult){
		// Every rating outside 1-3, including -1 from a wrong pick or a timeout, shows the
		// wrong-answer sequence: the correct meaning on top, a wrong-answer cat and the spoken
		// word.
		default:
			//上方寫出正確答案
			CorrectAnswerObj.gameObject.SetActive (true);

			//答錯
			//UI_Wrong
			UI_Wrong.gameObject.SetActive (true);

			//題目描述
			Description.gameObject.SetActive (true);

			CatActionSet (0);
			SE_AudioPlayer.PlayOneShot (SE_AnswerWrong);
			yield return new WaitForSeconds(0.3f);
			//發音播放
			PlayVoice();

			yield return new WaitForSeconds(1f);

			//答題結果消失聲音
			SE_AudioPlayer.PlayOneShot (SE_AnswerOut);

			//隱藏結果
			UI_Wrong.ColorTo(new Color(1,1,1,0),0.3f);
			UI_Wrong.ScaleTo(false,new Vector3(0,0,0),0.3f);
			// The wait is only 0.1 s, so these objects are deactivated before the 0.3 s fade and
			// shrink finish.
			CorrectAnswerObj.MoveTo (new Vector3(0,180,0), 0.3f);
			yield return new WaitForSeconds(0.1f);
			UI_Wrong.gameObject.SetActive (false);
			CorrectAnswerObj.gameObject.SetActive (false);
			break;

		// Correct ratings show the score gain and praise sprite AnsResultSprite[AnsResult - 1];
		// for example, rating 3 uses entry 2.
		case 1:
		case 2:
		case 3:
			//+分數
			AddScoreNumber.SetNumber("+"+AnsResultData.AnsScore);
			//答對
			//UI_Correct
			UI_Correct.gameObject.SetActive (true);
			//題目描述
			Description.gameObject.SetActive (true);

			// Any positive value picks one of the correct-answer cats 4-6.
			CatActionSet (AnsResult);
			SE_AudioPlayer.PlayOneShot (SE_AnswerCorrect);
			yield return new WaitForSeconds(0.1f);
			//好棒棒或You're the best
			UI_AnsResult.sprite = AnsResultSprite [AnsResult-1];
			UI_AnsResult.gameObject.SetActive (true);

			//發音播放
			yield return new WaitForSeconds(0.3f);
			PlayVoice();
			yield return new WaitForSeconds(0.8f);
			//消失
			SE_AudioPlayer.PlayOneShot (SE_AnswerOut);
			//黑框消失
			UI_Correct.ColorTo(new Color(1,1,1,0),0.3f);
			UI_Correct.ScaleTo(false,new Vector3(0,0,0),0.3f);
			//好棒棒or You're the best ,文字顏色淡出
			UI_AnsResult.GetComponent<Tool_iTween>().ColorTo(new Color(1,1,1,0),0.3f);
			//此答案按鈕向上滑動(消失)
			AnswerObj [selectId].MoveTo (new Vector3(0,180,0), 0.3f);
			yield return new WaitForSeconds(0.1f);

			UI_Correct.gameObject.SetActive (false);
			UI_AnsResult.gameObject.SetActive (false);
			AnswerObj [selectId].gameObject.SetActive (false);
			break;
		}
		// Restores the chosen button's normal sprite and returns it under AnswerArea, so the next
		// question starts with four normal buttons.
		if (selectId >= 0) {
			AnswerObj [selectId].GetComponent<Image> ().sprite = AnswerBG [0];
			AnswerObj [selectId].transform.SetParent (AnswerArea.transform,false);
		}

		//新題目開始或結束
		if(QuestionProgress < QuestionMaxNum){
			// Example: in a 10-question chapter, after the tenth QuestionSet QuestionProgress is
			// 10, which fails the test and opens the results instead.
			StartCoroutine (QuestionResetShow ());
		}else{
			StartCoroutine (QuestionToResult ());
		}
	}

	/// <summary>
	/// 根據答題進度呈現各個題目
	/// </summary>
	private void QuestionSet(){		//題目插入並計算ID
		//顯示遊戲總題數
		QuestionCountText.text = (QuestionProgress + 1) + " /" + QuestionMaxNum;
		// Forcing English makes the prompt the English word and the choices Chinese meanings, and
		// gives every question a voice clip name.
		QuestionIsEnglish = true;

		//題目敘述
		Description.text = QuestionData.DescriptionList[QuestionProgress];
		// The description stays hidden until the answer result turns it on.
		Description.gameObject.SetActive (false);

		//答案題目(中文 or 英文)
		Voicestring = QuestionData.EnglishList[QuestionProgress];
		if (QuestionIsEnglish == true) {
			//英文
			Question.fontSize = 50;
			Question.text = QuestionData.EnglishList [QuestionProgress];
		} else {
			//中文
			Question.fontSize = 40;
			Question.text = QuestionData.ChineseList [QuestionProgress];
		}

		//答案按鈕(亂數洗出正確答案ID位置)
		AnswerId = Random.Range (0,4);
		//顯示正確答案
		if(QuestionIsEnglish == true){
			//中文(正確答案)
			CorrectAnswerText.text = QuestionData.ChineseList[QuestionProgress];
			// AnswerId comes from Random.Range(0,4), which excludes 4, so the correct meaning
			// lands in slot 0-3. CorrectAnswerText repeats it for the wrong-answer display.
			AnswerText [AnswerId].text = QuestionData.ChineseList[QuestionProgress];
		} else {
			//英文(正確答案)
			CorrectAnswerText.text = QuestionData.EnglishList[QuestionProgress];
			AnswerText[AnswerId].text = QuestionData.EnglishList[QuestionProgress];
		}
		// 顯示錯誤答案
		for (int j = 1; j < 4; j++) {
			// The other three slots wrap around from AnswerId: with AnswerId 2, j = 1..3 gives
			// slots 3, 0, 1.
			int i = AnswerId + j;
			if (i >= 4) {
				i -= 4;
			}
			if(QuestionIsEnglish == true){
				//中文
				AnswerText[i].text = QuestionData.OtherChineseList[WrongDataId];
			} else {
				//英文
				AnswerText[i].text = QuestionData.OtherEnglishList[WrongDataId];
			}
			// Advances across questions, so the round never reuses a wrong-answer entry.
			WrongDataId++;
		}
		//關卡進度+1
		QuestionProgress += 1;

		//時間設置-全部重置
		NowTime = 10f;
		// Redraws the bar full at 10 of 10 before the question goes live.
		TimeBarSet();
	}
		
	/// <summary>
	///回答答案後新題目，練習單字後的新一題
	/// </summary>
	/// <returns>The reset show.</returns>
	private IEnumerator QuestionResetShow(){
		// The cat returns to pose 0 and the board starts leaving, then QuestionSet swaps the text
		// 0.2 s into the 0.3 s exit.
		CatActionSet (-1);
		//答題板離開「於螢幕下方」
		BlackBoardOUT();
		yield return new WaitForSeconds(0.2f);
		//放入新的題目及答案
		QuestionSet();
		//答題板進入「於螢幕中央」
		yield return new WaitForSeconds(0.2f);
		BlackBoardIN();
		SE_AudioPlayer.PlayOneShot (SE_AnswerShow);
		yield return new WaitForSeconds(0.2f);
		//開啟答案按鈕
		for(int i=0;i<AnswerObj.Length;i++){
			// Every button was hidden during the result display, so all four are reactivated.
			AnswerObj [i].gameObject.SetActive (true);
		}
		//新題目語音自動播放
		PlayVoice();
		yield return new WaitForSeconds(0.3f);
		// The timer restarts only after the buttons are back and the voice has begun.
		MyProcess = Process.Question;
	}
		
	/// <summary>
	/// Cat表演設置 CAT設置
	/// </summary>
	/// <param name="ActionMode">Action mode.</param>
	private void CatActionSet(int ActionMode){
		// Cats layout used here: 0 idle, 1-3 wrong reactions, 4-6 correct reactions, 7 low-time
		// warning, so Cats needs at least eight entries. Modes -2 and -1 switch only when NowCatId
		// is non-negative. Modes 0 and positive pick at random, and Random.Range excludes its
		// upper bound.
		if (ActionMode == -2) {
			//時間預警
			if (NowCatId >= 0) {
				Cats [NowCatId].SetActive (false);
				Cats [7].SetActive (true);
				NowCatId = 7;
			}
		} else if (ActionMode == -1) {
			//題目出現時
			if (NowCatId >= 0) {
				Cats [NowCatId].SetActive (false);
				Cats [0].SetActive (true);
				NowCatId = 0;
			}
		} else if (ActionMode == 0) {
			//答錯表演
			int randomcat = Random.Range (1, 4);
			Cats [NowCatId].SetActive (false);
			Cats [randomcat].SetActive (true);
			NowCatId = randomcat;
		} else {
			//答對表演
			int randomcat = Random.Range (4, 7);
			Cats [NowCatId].SetActive (false);
			Cats [randomcat].SetActive (true);
			NowCatId = randomcat;
		}
	}
		
	/// <summary>
	/// 時間條設置
	/// </summary>
	private void TimeBarSet(){   //時間條設置
		// Four colour bands by remaining time. For example, NowTime 6 is above 5 and at most 7.5,
		// so it gets sprite 1, a fill of 6 / 10 = 0.6 and the text "6.0".
		if (NowTime <= 2.5f) {
			TimeBar.sprite = TimeBarSprite [3];
		} else if (NowTime <= 5f) {
			TimeBar.sprite = TimeBarSprite [2];
		} else if (NowTime <= 7.5f) {
			TimeBar.sprite = TimeBarSprite [1];
		} else {
			TimeBar.sprite = TimeBarSprite [0];
		}
		TimeText.text = NowTime.ToString("0.0");
		TimeBar.fillAmount = NowTime/MaxTime;
	}

	/// <summary>
	/// 播放題目語音
	/// </summary>
	/// <returns><c>true</c>, if voice was played, <c>false</c> otherwise.</returns>
	private bool PlayVoice(){
		// Loads the clip named by the English word from Resources on each call. A missing clip
		// gives null, nothing plays and false is returned; the callers here ignore the result. The
		// voice has its own source, so the effects Stop in AnswerCheck does not cut it.
		AudioClip ac = (AudioClip)Resources.Load("Sound/Voice/" + Voicestring);
		if (ac != null )
		{
			Voice_AudioPlayer.PlayOneShot (ac);
			return true;
		}
		return false;
	}

	/// <summary>
	/// 過場結束
	/// </summary>
	private IEnumerator QuestionToResult(){
		// Runs after the last result. MyProcess stays wait, so the timer and buttons remain
		// inactive on the result page.
		CatActionSet (-1);
		yield return new WaitForSeconds(0.1f);
		SE_AudioPlayer.PlayOneShot (SE_EndGame);
		UIFinish.gameObject.SetActive (true);

		BG_AudioPlayer.Stop ();
		yield return new WaitForSeconds(0.3f);
		SE_AudioPlayer.PlayOneShot (SE_Curtain);

		yield return new WaitForSeconds(0.4f);
		//出現帳單結算畫面
		if (GameData.UserScreenRatio > 1.84f) {
			//帳單已回顧字彙列表
			Rec_Scroll.localScale = new Vector2 (0.86f, 0.86f);
			// Runs once per round and shifts the review list 34 units right on long screens.
			Rec_Scroll.localPosition = new Vector2 (Rec_Scroll.localPosition.x + 34, Rec_Scroll.localPosition.y);
		}
		ResultPageObj.Show();
	}

	/// <summary>
	/// 聲音撥放設置
	/// </summary>
	private void AudioPlayerSet(){   //音量設置
		// Each setting reads as 1 (on) when it was never saved, and 0 mutes that source. Music
		// plays at 0.6, effects and voice at full volume.
		if (PlayerPrefs.GetInt("setting_BG", 1) == 0) {
			BG_AudioPlayer.volume = 0;
		} else {
			BG_AudioPlayer.volume = 0.6f;
		}
		if (PlayerPrefs.GetInt("setting_SE", 1) == 0) {
			SE_AudioPlayer.volume = 0;
		} else {
			SE_AudioPlayer.volume = 1;
		}
		if (PlayerPrefs.GetInt("setting_OS", 1) == 0) {
			Voice_AudioPlayer.volume = 0;
		} else {
			Voice_AudioPlayer.volume = 1;
		}
	}

	/// <summary>
	/// 語言設置
	/// </summary>
	private void LanguageSet(){		//過場-單字回顧文字
		// CN gets the simplified-character title, and any other language gets the traditional one.
		if (GameData.UserLanguage == "CN") {
			WordReviewTitle.text = "本次单字一览";
		} else {
			WordReviewTitle.text = "本次單字一覽";
		}
	}
		
	/// <summary>
	/// 背景圖片及題目資料設置
	/// </summary>
	private void BGImageSet(){
		//頁關卡
		if (GameData.IsPageGame == true) {
			// Page games run 30 questions and make the review list 5800 tall; chapters 0-6 differ
			// only in background image. Any other chapter leaves the background and data unset.
			QuestionMaxNum = 30;
			Rec_Scroll.sizeDelta = new Vector2 (0, 5800);
			switch (GameData.Chapter) {
			case 0:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG0");
				QuestionData.LoadPageChallengeData();
				break;
			case 1:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG1");
				QuestionData.LoadPageChallengeData();
				break;
			case 2:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG2");
				QuestionData.LoadPageChallengeData();
				break;
			case 3:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG3");
				QuestionData.LoadPageChallengeData();
				break;
			case 4:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG4");
				QuestionData.LoadPageChallengeData();
				break;
			case 5:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG5");
				QuestionData.LoadPageChallengeData();
				break;
			case 6:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG6");
				QuestionData.LoadPageChallengeData();
				break;
			}

		} else {
			//章關
			QuestionMaxNum = 10;
			// Chapter games run 10 questions; chapters 0-6 load by chapter and stage.
			switch (GameData.Chapter) {
			case 0:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG0");
				QuestionData.LoadData(GameData.Chapter,GameData.Stage);
				break;
			case 1:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG1");
				QuestionData.LoadData(GameData.Chapter,GameData.Stage);
				break;
			case 2:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG2");
				QuestionData.LoadData(GameData.Chapter,GameData.Stage);
				break;
			case 3:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG3");
				QuestionData.LoadData(GameData.Chapter,GameData.Stage);
				break;
			case 4:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG4");
				QuestionData.LoadData(GameData.Chapter,GameData.Stage);
				break;
			case 5:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG5");
				QuestionData.LoadData(GameData.Chapter,GameData.Stage);
				break;
			case 6:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG6");
				QuestionData.LoadData(GameData.Chapter,GameData.Stage);
				break;
			case 7:
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/Library");
				// Setting position uses world coordinates, moving the voice button and cat for the
				// library background.
				VoiceBtn.GetComponent<RectTransform> ().position = new Vector2(-240,-480);
				Cat.position = new Vector2(228,-388);
				QuestionData.LoadData_CustomWord ();
				break;
			case 9:	//Mission_Mode
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/BG_Mission");
				QuestionData.LoadData_mission(GameData.Stage);
				break;
			case 10: //每周任務
				int A = Random.Range (0,7);
				print ("A=" + A);
				NewBG.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/Library");
				// Only the replay button is hidden; the voice still plays automatically for each
				// question.
				VoiceBtn.gameObject.SetActive (false);
				Cat.position = new Vector2(228,-388);
				QuestionData.LoadData_CustomWord ();
				break;
			}
		}
	}
		
	/// <summary>
	/// 背景音樂設置
	/// </summary>
	private void MusicSet(){   //音樂切換設置
		// Only assigns the clip; InScene starts playback after the countdown.
		if (GameData.Chapter == 9) {
			BG_AudioPlayer.clip = BG_MissionGame;
		} else if (GameData.Chapter == 7 || GameData.Chapter == 8 || GameData.Chapter == 10) {
			BG_AudioPlayer.clip = BG_CustomGame;
		} else {
			BG_AudioPlayer.clip = BG_NormalGame;
		}
	}
		
	/// <summary>
	/// 答題板進入「於螢幕中央」
	/// </summary>
	private void BlackBoardIN(){
		// iTween.MoveTo with a GameObject moves it there over 0.3 s; long screens stop 20 units
		// lower to fit the scaled layout.
		if (GameData.UserScreenRatio > 1.84) {
			iTween.MoveTo (Blackboard, new Vector2 (0, 380), 0.3f);
		} else {
			iTween.MoveTo (Blackboard, new Vector2 (0, 400), 0.3f);
		}
	}

	/// <summary>
	/// 答題板離開「於螢幕下方」
	/// </summary>
	private void BlackBoardOUT(){
		// Parks the board at y 690 while QuestionSet swaps its contents.
		iTween.MoveTo (Blackboard, new Vector2 (0, 690), 0.3f);
	}
	
}
