/*
 * Runs one round of a timed vocabulary quiz: the player sees an English word and picks its
 * translation from four buttons. Start picks the background, music, audio levels and question set
 * from GameData, then InScene shows a countdown and opens play. Update runs the timer only in the
 * Question state. An answer or a timeout goes through AnswerCheck into AnswerResultShow, which
 * loops back through QuestionResetShow until QuestionMaxNum questions are done and then ends in
 * QuestionToResult. QuestionProgress and WrongDataId are shared counters that only move forward as
 * questions are set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main_Game04 : MonoBehaviour
{
  /// <summary>
  /// Update acts only in Question; the other states stop the timer and make the answer and voice
  /// buttons do nothing.
  /// </summary>
  public enum Process
  {
    Ready,
    Question,
    wait,
    Pause,
  }
  
  public Process MyProcess;

  public bool m_isTestMode;
  VocabularyData QuestionData = new VocabularyData();
  /// <summary>
  /// Count of questions already set. QuestionSet raises it, so during answering the current
  /// question's index is QuestionProgress - 1.
  /// </summary>
  int QuestionProgress = 0;
  /// <summary>
  /// Next unused index into OtherChineseList. Each question takes three, so a round reads 3 *
  /// QuestionMaxNum entries (30 or 90).
  /// </summary>
  int WrongDataId = 0;
  /// <summary>
  /// Button slot, 0–3, that holds the correct translation for the current question.
  /// </summary>
  int AnswerId;
  int selectId;
  /// <summary>
  /// Result of the last answer: -1 for a wrong pick or timeout, otherwise what
  /// AnsResultData.AnswerCheck returns. Values 1–3 take the correct branch.
  /// </summary>
  int AnsResult;
  public Tool_iTween CurtainL;
  public Tool_iTween CurtainR;
  public Camera Camera;

  //Question
  public GameObject Blackboard;
  public Image Test1111;
  string Voicestring;
  public Text Question;
  public GameObject Radio;

  public Text QuestionCountText;
  public Button VoiceBtn;
  /// <summary>
  /// Index into Cats of the one cat pose now shown; it starts at 0.
  /// </summary>
  int NowCatId;
  public GameObject[] Cats;

  /// <summary>
  /// Timer units drained per real second, so the 10-unit MaxTime lasts 8 real seconds.
  /// </summary>
  float TimeRate = 1.25f;

  //Numbers
  public Image TimeBar;
  public Sprite[] TimeBarSprite;
  public Text TimeText;
  public UINumber ScoreNumber;
  public Button[] AnswerBtn;
  public Text[] AnswerText;
  public Sprite[] AnswerBG;
  Tool_iTween[] AnswerObj = new Tool_iTween[4];
  public GameObject AnswerArea;
  public GameObject SelectArea;

  public Tool_iTween CorrectAnswerObj;
  public Text CorrectAnswerText;
  public UINumber AddScoreNumber;

  // 計時器
  float MaxTime = 10;
  float NowTime = 10;

  // 動畫
  public Tool_iTween UI_Correct;
  public Tool_iTween UI_Wrong;
  public Image UI_AnsResult;
  public Sprite[] AnsResultSprite;

  public Tool_iTween UIFinish;

  // 結算頁面
  public UI_ResultPage ResultPageObj;

  // SE
  public AudioClip SE_Curtain;
  public AudioClip SE_Countdown;
  public AudioClip SE_OK;
  public AudioClip SE_AnswerShow;
  public AudioClip SE_AnswerOut;
  public AudioClip SE_AnswerCorrect;
  public AudioClip SE_AnswerWrong;
  public AudioClip SE_EndGame;
  public AudioClip SE_NoTime;
  /// <summary>
  /// Set once the low-time warning has played, so it plays only once per question; AnswerCheck
  /// clears it.
  /// </summary>
  bool isPlayNoTime = false;

  //BG
  public AudioClip BG_NormalGame;
  public AudioClip BG_CustomGame;
  public AudioClip BG_MissionGame;

  public GameObject RewardButton;


  // AudioPlayer
  public AudioSource SE_AudioPlayer;
  public AudioSource BG_AudioPlayer;
  public AudioSource Voice_AudioPlayer;

  public Text WordReviewTitle;

  public GameObject Count3;
  public GameObject Count2;
  public GameObject Count1;
  public GameObject GameStartShow;

  public Image NewBG;
  /// <summary>
  /// 30 in page mode, 10 otherwise, set by BGImageSet.
  /// </summary>
  int QuestionMaxNum;
  public GameObject GamePauseView;

  public Image UserFace;

  public Transform Rec_StartShow;
  public RectTransform Rec_TimeBar;
  public RectTransform Rec_Cat;
  public RectTransform Rec_PlayOSBtn;
  public Transform Rec_Radio;
  public RectTransform Rec_QCount;
  public RectTransform Rec_PauseBtn;
  public Transform Rec_AnswerArea;
  public RectTransform Rec_ResultPage;
  public RectTransform Rec_Scroll;

  /// <summary>
  /// BGImageSet has to run before InScene, because it sets QuestionMaxNum and fills QuestionData,
  /// which QuestionSet reads right away.
  /// </summary>
  void Start()
  {
    BGColorSet();
    BGImageSet();
    AudioPlayerSet();
    MusicSet();
    LanguageSet();

    UserFace.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_"+GameData.UserFaceNum);
    // Set Result
    AnsResultData.ResetData();
    // The result page gets this same QuestionData instance, so it sees the words loaded here.
    ResultPageObj.QuestionData = QuestionData;

    
    UIInitialize(); 
    StartCoroutine(InScene());
  }

  /// <summary>
  /// Pausing works only during Question. Changing the state freezes the timer, and the answer area
  /// is hidden so no answer can be picked. Voice volume is left as it is.
  /// </summary>
  public void GamePause()
  {
    if(MyProcess == Process.Question)
    {
      MyProcess = Process.Pause;
        BG_AudioPlayer.volume = 0;
        SE_AudioPlayer.volume = 0;
      AnswerArea.SetActive(false);
      GamePauseView.SetActive(true);
    }
  }

  /// <summary>
  /// Restores volumes by rereading the player settings rather than saving the old values.
  /// </summary>
  public void GameContinue()
  {
      
      MyProcess = Process.Question;
      AnswerArea.SetActive(true);
      GamePauseView.SetActive(false);
      AudioPlayerSet();
  }

  void Update()
  {
    switch (MyProcess)
    {
      case Process.Question:
        // 計時器
        NowTime -= Time.deltaTime * TimeRate;
        if(NowTime < 0)
        {
          NowTime = 0;
          // A timeout counts as answer -1. AnswerCheck moves the state to wait, so this runs only
          // once.
          AnswerCheck(-1);
        }
        else if(NowTime < 3 && !isPlayNoTime)
        {
          isPlayNoTime = true;
          SE_AudioPlayer.PlayOneShot(SE_NoTime);
          CatActionSet(-2);
        }

        TimeBarSet();
        break;
    }
  }

  /// <summary>
  /// While the app is backgrounded, the remaining time drops to 1 unit, so the question nearly
  /// times out once play resumes.
  /// </summary>
  private void OnApplicationPause(bool paused)
  {
    if (paused)
    {
      NowTime = 1;
    }
  }

  void UIInitialize()
  {
    // Expects exactly four answer buttons, each with a Tool_iTween.
    for(int i = 0; i < 4; i++)
    {
      AnswerObj[i] = AnswerBtn[i].GetComponent<Tool_iTween>();
    }

    // 分數設定
    ScoreNumber.SetNumber(0);

    // 長比例螢幕 UI調整
    if(GameData.UserScreenRatio > 1.84f)
    {
      Rec_StartShow.localScale = new Vector2(0.88f,0.88f);  
      Rec_TimeBar.localScale = new Vector2(0.82f,0.82f);  
      Rec_TimeBar.localPosition   = new Vector2(0,129); 
      Rec_Cat.localScale = new Vector2(0.9f,0.9f); 
      Rec_Cat.localPosition       = new Vector2(188,273); 
      Rec_PlayOSBtn.localScale = new Vector2(0.85f,0.85f);  
      Rec_PlayOSBtn.localPosition = new Vector2(-208,215); 
      Rec_Radio.localPosition     = new Vector2(-4,182);  
      Rec_QCount.localScale = new Vector2(0.85f,0.85f);  
      Rec_PauseBtn.localPosition  = new Vector2(224,533); 
      Rec_AnswerArea.localScale = new Vector2(0.9f,0.9f);  
      Rec_ResultPage.localScale = new Vector2(0.86f,0.86f);
      Debug.Log("長比例螢幕適配!");
    }
  }

  /// <summary>
  /// The first question is set before the countdown, so its text is ready when the curtain opens.
  /// The state becomes Question only at the end, about 3.8 s later, so the timer does not run
  /// during the intro.
  /// </summary>
  IEnumerator InScene()
  {
    // 開始問題
    QuestionSet();
    
    // Camera Fade Out
    iTween.CameraFadeAdd();
    iTween.CameraFadeFrom(1, 0.3f);

    // 準備開始動畫
    yield return new WaitForSeconds(0.2f);
    GameStartShow.SetActive(true);
    // 3
    yield return new WaitForSeconds(0.6f);
    Count3.SetActive(true);
    yield return new WaitForSeconds(0.2f);
    SE_AudioPlayer.PlayOneShot(SE_Countdown);

    // 2
    yield return new WaitForSeconds(0.6f);
    Count2.SetActive(true);
    yield return new WaitForSeconds(0.2f);
    SE_AudioPlayer.PlayOneShot(SE_Countdown);

    // 1
    yield return new WaitForSeconds(0.6f);
    Count1.SetActive(true);
    yield return new WaitForSeconds(0.2f);
    SE_AudioPlayer.PlayOneShot(SE_Countdown);

    // 開幕
    yield return new WaitForSeconds(0.5f);
    SE_AudioPlayer.PlayOneShot(SE_Curtain);
  
    yield return new WaitForSeconds(0.1f);
    BG_AudioPlayer.Play();

    yield return new WaitForSeconds(0.2f);
    AnswerArea.transform.parent.gameObject.SetActive(true);

    GameStartShow.SetActive(false);

    yield return new WaitForSeconds(0.2f);
    PlayVoice();

    yield return new WaitForSeconds(0.2f);
    MyProcess = Process.Question;
  }

  public void OnPlayVoiceBtn()
  {
    if(MyProcess == Process.Question)
    {
      PlayVoice();
    }
  }

  public void OnAnswerBtn(int Id)
  {
    if(MyProcess == Process.Question)
    {
      SE_AudioPlayer.PlayOneShot(SE_OK);
      AnswerCheck(Id);
    }
  }


  /// <summary>
  /// Every answer, timeout included, comes through here.
  /// </summary>
  void AnswerCheck(int InputId)
  {
    // SE_AudioPlayer.Stop also cuts any other one-shot still playing on that source, not only the
    // low-time warning.
    if(isPlayNoTime)
    {
      isPlayNoTime = false;
      SE_AudioPlayer.Stop();
    }

    MyProcess = Process.wait;
    selectId = InputId;
    if(selectId == AnswerId)
      AnsResult = AnsResultData.AnswerCheck(NowTime);
    else
      AnsResult = -1;

    // 得分
    ScoreNumber.NumberTo(0.5f,AnsResultData.score);
    
    // 狀態設定
    if(AnsResult > 0)
    {
      if(!GameData.IsPageGame)
        AnsResultData.AnsCorrect[QuestionProgress - 1] = true;
      else
        AnsResultData.PageAnsCorrect[QuestionProgress - 1] = true;

      AnsResultData.CorrectCount++;
    }
    else
    {
      if(!GameData.IsPageGame)
        AnsResultData.AnsCorrect[QuestionProgress - 1] = false;
      else
        AnsResultData.PageAnsCorrect[QuestionProgress - 1] = false;

    }
    StartCoroutine(AnswerResultShow());
  }

  /// <summary>
  /// Clears the answer buttons, plays the wrong or correct feedback, puts the picked button back in
  /// place, and then sets up the next question or the result page.
  /// </summary>
  IEnumerator AnswerResultShow()
  {
    if(selectId >= 0)
    {
      // The picked button gets the highlighted background and moves under SelectArea so it stays
      // visible while the others hide. On a timeout, selectId is -1 and nothing is highlighted.
      AnswerObj[selectId].GetComponent<Image>().sprite = AnswerBG[1];
      AnswerObj[selectId].transform.SetParent(SelectArea.transform,false);
    }
    for(int i = 0; i <  AnswerObj.Length; i++)
    {
      AnswerObj[i].MoveTo(new Vector3(0,0,0),0.3f);
    }
    yield return new WaitForSeconds(0.3f);
    for(int i = 0; i <  AnswerObj.Length; i++)
    {
      if(i != selectId)
        AnswerObj[i].gameObject.SetActive(false);
    }

    // A wrong pick has its Animator turned off while it is squashed flat and hidden, then its
    // scale is reset so it shows normally next question.
    if(AnswerId != selectId && selectId >= 0)
    {
      AnswerObj[selectId].GetComponent<Animator>().enabled = false;
      AnswerObj[selectId].ScaleTo(false,new Vector3(1,0,1),0.1f);
      yield return new WaitForSeconds(0.1f);
      AnswerObj[selectId].gameObject.SetActive(false);
      AnswerObj[selectId].GetComponent<Animator>().enabled = true;      
      AnswerObj[selectId].transform.localScale = new Vector3(1,1,1);
    }

    // Any AnsResult outside 1–3 takes the wrong path, which shows the correct translation instead.
    switch (AnsResult)
    {
      //錯誤
      default:
      CorrectAnswerObj.gameObject.SetActive(true);
      UI_Wrong.gameObject.SetActive(true);
      BlackBoardIN();
      CatActionSet(0);
      SE_AudioPlayer.PlayOneShot(SE_AnswerWrong);
      yield return new WaitForSeconds(0.3f);
      PlayVoice();
      yield return new WaitForSeconds(1f);
      SE_AudioPlayer.PlayOneShot(SE_AnswerOut);
      UI_Wrong.ColorTo(new Color(1,1,1,0),0.3f);
      UI_Wrong.ScaleTo(false,new Vector3(0,0,0),0.3f);

      CorrectAnswerObj.MoveTo(new Vector3(0,180,0),0.3f);
      yield return new WaitForSeconds(0.1f);      
      UI_Wrong.gameObject.SetActive (false);
      CorrectAnswerObj.gameObject.SetActive(false);
      break;
      
      //普通~完美
      case 1:
      case 2:
      case 3:
      AddScoreNumber.SetNumber ("+" + AnsResultData.AnsScore.ToString());

      UI_Correct.gameObject.SetActive(true);
      BlackBoardIN();
      CatActionSet(AnsResult);
      SE_AudioPlayer.PlayOneShot(SE_AnswerCorrect);
      yield return new WaitForSeconds(0.1f);

      // A result of 1 maps to AnsResultSprite[0], 3 maps to [2].
      UI_AnsResult.sprite = AnsResultSprite[AnsResult-1];
      UI_AnsResult.gameObject.SetActive(true);
      yield return new WaitForSeconds(0.3f);
      PlayVoice();

      yield return new WaitForSeconds(0.8f);
      SE_AudioPlayer.PlayOneShot(SE_AnswerOut);
      UI_Correct.ColorTo(new Color(1,1,1,0),0.3f);
      UI_Correct.ScaleTo(false,new Vector3(0,0,0),0.3f);
      UI_AnsResult.GetComponent<Tool_iTween>().ColorTo(new Color(1,1,1,0),0.3f);

      // On this path selectId equals AnswerId, so indexing AnswerObj with it is in range.
      AnswerObj[selectId].MoveTo(new Vector3(0,180,0),0.3f);
      yield return new WaitForSeconds(0.1f);      
      UI_Correct.gameObject.SetActive (false);
      UI_AnsResult.gameObject.SetActive(false);
      AnswerObj[selectId].gameObject.SetActive(false);
      break;
    }

    // Undoes the changes made at the start: normal background, and parent back to AnswerArea.
    if(selectId >= 0)
    {
      AnswerObj[selectId].GetComponent<Image>().sprite = AnswerBG[0];
      AnswerObj[selectId].transform.SetParent(AnswerArea.transform,false);
    }

    // QuestionProgress already counts the question just answered; after the 10th of 10 it equals
    // QuestionMaxNum and the round ends.
    if(QuestionProgress < QuestionMaxNum)
    {
      StartCoroutine(QuestionResetShow());
    }
    else
    {
      StartCoroutine(QuestionToResult());
      Debug.Log("進入結算流程");
    }
  }

  /// <summary>
  /// Fills the four buttons for the question at QuestionProgress, advances the counters, and resets
  /// the timer and bar.
  /// </summary>
  void QuestionSet()
  {
    QuestionCountText.text = (QuestionProgress + 1).ToString() + " /" + QuestionMaxNum;

    Voicestring = QuestionData.EnglishList[QuestionProgress];
    Question.text = QuestionData.EnglishList[QuestionProgress];

    // Random.Range with int arguments leaves out the upper bound, so this gives 0–3.
    AnswerId = Random.Range(0,4);
    CorrectAnswerText.text = QuestionData.ChineseList[QuestionProgress];
    AnswerText[AnswerId].text = QuestionData.ChineseList[QuestionProgress];

    // The three distractors fill the other slots in order after the answer, wrapping around.
    // Example: AnswerId 2 fills slots 3, 0, 1.
    for (int i = 1; i < 4; i++)
    {
        int a = AnswerId + i;
        if(a >= 4)
            a -= 4;

        AnswerText[a].text = QuestionData.OtherChineseList[WrongDataId];
        WrongDataId += 1;
    }

    QuestionProgress += 1;

    NowTime = MaxTime;
    TimeBarSet();
  }

  /// <summary>
  /// The state returns to Question only after the buttons reappear and the voice starts, so the
  /// timer does not run during the transition.
  /// </summary>
  IEnumerator QuestionResetShow()
  {
    CatActionSet(-1);
    BlackBoardOUT();

    yield return new WaitForSeconds(0.2f);
    QuestionSet();

    
    yield return new WaitForSeconds(0.2f);
    SE_AudioPlayer.PlayOneShot(SE_AnswerShow);

    yield return new WaitForSeconds(0.2f);
    for(int i = 0; i <  AnswerObj.Length; i++)
    {
      AnswerObj[i].gameObject.SetActive(true);
    }

    yield return new WaitForSeconds(0.3f);
    PlayVoice();
    
    MyProcess = Process.Question;
  }

  /// <summary>
  /// -2 shows the low-time pose Cats[7], -1 the neutral Cats[0], 0 a random pose from 1–3 for a
  /// wrong answer, and any other value a random pose from 4–6 for a correct one. Cats needs at
  /// least 8 entries.
  /// </summary>
  void CatActionSet(int ActionMode)
  {
    if(ActionMode == -2)
    {
      if(NowCatId >= 0)
      {
        Cats[NowCatId].SetActive(false);
        Cats[7].SetActive(true);
        NowCatId = 7;
      }
    }
    else if(ActionMode == -1)
    {
      if(NowCatId >= 0)
      {
        Cats[NowCatId].SetActive(false);
        Cats[0].SetActive(true);
        NowCatId = 0;
      }
    }
    else if(ActionMode == 0)
    {
      int a = Random.Range(1,4);
      Cats[NowCatId].SetActive(false);
      Cats[a].SetActive(true);
      NowCatId = a;
    }
    else
    {
      int a = Random.Range(4,7);
      Cats[NowCatId].SetActive(false);
      Cats[a].SetActive(true);
      NowCatId = a;
    }
  }

  /// <summary>
  /// Example: NowTime 6 picks TimeBarSprite[1] and fills 0.6 of the bar.
  /// </summary>
  void TimeBarSet()
  {
    if(NowTime <= 2.5f)
    {
      TimeBar.sprite = TimeBarSprite[3];
    }
    else if(NowTime <= 5f)
    {
      TimeBar.sprite = TimeBarSprite[2];
    }
    else if(NowTime <= 7.5f)
    {
      TimeBar.sprite = TimeBarSprite[1];
    }
    else
    {
      TimeBar.sprite = TimeBarSprite[0];
    }

    TimeText.text = NowTime.ToString("0.0");
    TimeBar.fillAmount = NowTime / MaxTime;
  }

  /// <summary>
  /// Loads the clip named after the current English word. If no clip is found, nothing plays, the
  /// radio does not pulse, and it returns false.
  /// </summary>
  bool PlayVoice()
  {
    AudioClip Music = (AudioClip)Resources.Load("Sound/Voice/" + Voicestring);
    if(Music != null)
    {
      Voice_AudioPlayer.PlayOneShot(Music);
      // Started by name, since RadioMotion takes no arguments.
      StartCoroutine("RadioMotion");
      return true;
    }
    else{return false;} 
  }

  /// <summary>
  /// Plays the end-of-round effects, opens the curtains and shows the result page.
  /// </summary>
  IEnumerator QuestionToResult()
  {
    CatActionSet(-1);

    yield return new WaitForSeconds(0.1f);
    SE_AudioPlayer.PlayOneShot(SE_EndGame);
    UIFinish.gameObject.SetActive(true);
    BG_AudioPlayer.Stop();
    
    yield return new WaitForSeconds(0.3f);
    SE_AudioPlayer.PlayOneShot(SE_Curtain);

    // result 開幕
    CurtainL.MoveTo(CurtainL.MoveSetMode.Form,0.5f,iTween.EaseType.easeOutBack);
    CurtainR.MoveTo(CurtainR.MoveSetMode.Form,0.5f,iTween.EaseType.easeOutBack);
    CurtainL.ScaleTo(false,CurtainL.ScaleSetMode.Form,0.7f,iTween.EaseType.easeOutBack);
    CurtainR.ScaleTo(false,CurtainR.ScaleSetMode.Form,0.7f,iTween.EaseType.easeOutBack);
    yield return new WaitForSeconds(0.4f);

    // On tall screens, the scroll view is shrunk and shifted right by 34 each time this runs.
    if(GameData.UserScreenRatio > 1.84f)
    {
      Rec_Scroll.localScale = new Vector2(0.86f,0.86f);  
      Rec_Scroll.localPosition = new Vector2(Rec_Scroll.localPosition.x + 34,Rec_Scroll.localPosition.y); 
    }

    ResultPageObj.Show();
  }

  /// <summary>
  /// Reads the player's settings; a missing key counts as on (1). Used at Start and to undo
  /// GamePause muting.
  /// </summary>
  void AudioPlayerSet()
  {
    if(PlayerPrefs.GetInt("setting_BG",1) == 0)
    {
      BG_AudioPlayer.volume = 0;
    }
    else
    {
      BG_AudioPlayer.volume = 0.6f;
    }

    if(PlayerPrefs.GetInt("setting_SE",1) == 0)
    {
      SE_AudioPlayer.volume = 0;
    }
    else
    {
      SE_AudioPlayer.volume = 1;
    }

    if(PlayerPrefs.GetInt("setting_OS",1) == 0)
    {
      Voice_AudioPlayer.volume = 0;
    }
    else
    {
      Voice_AudioPlayer.volume = 1;
    }
  }

  /// <summary>
  /// Sets the camera's clear colour by chapter. A chapter without a case keeps the colour it
  /// already has.
  /// </summary>
  void BGColorSet()
  {
    switch (GameData.Chapter)
    {
      case 0:
        Camera.backgroundColor = new Color32(94,90,79,255);    
      break;
      case 1:
        Camera.backgroundColor = new Color32(92,63,18,255);    
      break;
      case 2:
        Camera.backgroundColor = new Color32(101,51,30,255);    
      break;
      case 3:
        Camera.backgroundColor = new Color32(75,65,81,255);    
      break;
      case 4:
        Camera.backgroundColor = new Color32(57,86,70,255);    
      break;
      case 5:
        Camera.backgroundColor = new Color32(111,50,40,255);    
      break;
      case 6:
        Camera.backgroundColor = new Color32(49,72,99,255);    
      break;
      case 7:
        Camera.backgroundColor = new Color32(73,60,59,255);    
      break;
      case 8:
        Camera.backgroundColor = new Color32(73,60,59,255);    
      break;      
      case 9:
        Camera.backgroundColor = new Color32(55,65,30,255);    
      break;
    }  
  }

  /// <summary>
  /// When UserLanguage is "CN", the title uses simplified characters; otherwise it uses traditional
  /// characters.
  /// </summary>
  void LanguageSet()
  {
    if(GameData.UserLanguage == "CN")
    {
      WordReviewTitle.text = "本次单字一览";    
    }
    else
    {
      WordReviewTitle.text = "本次單字一覽";    
    }
  }

  /// <summary>
  /// Besides the background, this picks the question count and loads QuestionData. In non-page
  /// mode, only chapters 0–7 and 9 load data here.
  /// </summary>
  void BGImageSet()
  {
    if(GameData.IsPageGame)
    {
      QuestionMaxNum = 30;
      // The scroll view is made tall enough to list 30 words.
      Rec_Scroll.sizeDelta = new Vector2(0,5800);
      switch (GameData.Chapter)
      {
        case 0:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG0");
        break;
        case 1:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG1");
        break;
        case 2:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG2");      
        break;
        case 3:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG3");      
        break;
        case 4:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG4");      
        break;
        case 5:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG5");      
        break;
        case 6:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG6");        
        break;
      }  
      QuestionData.LoadPageChallengeData();
    }
    else
    {
      QuestionMaxNum = 10;
      switch (GameData.Chapter)
      {
        case 0:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG0");    
          QuestionData.LoadData(GameData.Chapter,GameData.Stage);
        break;
        case 1:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG1");
          QuestionData.LoadData(GameData.Chapter,GameData.Stage);
        break;
        case 2:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG2");      
          QuestionData.LoadData(GameData.Chapter,GameData.Stage);
        break;
        case 3:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG3");      
          QuestionData.LoadData(GameData.Chapter,GameData.Stage);
        break;
        case 4:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG4");      
          QuestionData.LoadData(GameData.Chapter,GameData.Stage);
        break;
        case 5:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG5");      
          QuestionData.LoadData(GameData.Chapter,GameData.Stage);
        break;
        case 6:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG6");        
          QuestionData.LoadData(GameData.Chapter,GameData.Stage);
        break;
        // 隱地單字
        case 7:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/BG_Mission");        
          QuestionData.LoadData_CustomWord();
        break;
        // 任務
        case 9:
          NewBG.sprite = Resources.Load<Sprite>("LoadImage/MapBG/BG_Mission");        
          QuestionData.LoadData_mission(GameData.Stage);
        break;
      }  
    }
  }

  /// <summary>
  /// Chapter 9 and chapter 7 have their own music; every other chapter uses the normal track.
  /// </summary>
  void MusicSet()
  {
    if(GameData.Chapter == 9)
      BG_AudioPlayer.clip = BG_MissionGame;
    else if(GameData.Chapter == 7)
      BG_AudioPlayer.clip = BG_CustomGame;
    else
      BG_AudioPlayer.clip = BG_NormalGame;
  }

  /// <summary>
  /// Deactivating it while it is moved places the blackboard at y 275 before it tweens up to 475.
  /// It also scales back to 1 after BlackBoardOUT shrank it to 0.
  /// </summary>
  void BlackBoardIN()
  {
    Blackboard.SetActive(false);
    Blackboard.transform.localPosition = new Vector2(0,275);
    Blackboard.SetActive(true);

    iTween.MoveTo(Blackboard,new Vector2(0,475),0.3f);
    iTween.ScaleTo(Blackboard,new Vector2(1,1),0.3f);

  }
  void BlackBoardOUT()
  {
    iTween.MoveTo(Blackboard,new Vector2(0,775),0.5f);
    iTween.ScaleTo(Blackboard,new Vector2(0,0),0.5f);
  }

  /// <summary>
  /// A short pulse of the radio icon while the voice plays: up to 1.1 in 0.3 s, then back to 1 in
  /// 0.2 s.
  /// </summary>
  IEnumerator RadioMotion()
  {
      iTween.ScaleTo(Radio,new Vector2(1.1f,1.1f),0.3f);
      yield return new WaitForSeconds(0.3f);
      iTween.ScaleTo(Radio,new Vector2(1,1),0.2f);
  }
}
