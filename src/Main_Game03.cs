/*
 * Runs a timed vocabulary quiz scene in which the player picks the Chinese meaning of a spoken
 * English word from four cards, and a wrong answer or a timeout ends the run. Start loads a random
 * question set and starts an intro that zooms the camera and counts down before the first
 * question. The MyProcess state gates the flow: Update counts down only in Question, AnswerCheck
 * switches to wait, and AnswerResultShow picks the next step (next question, new set, break
 * screen, or game over). Game over enters Standby, where the player can exit, continue once
 * through a rewarded ad, or save the missed word to a custom or purchased word book. QuestionNum,
 * WrongDataId and QuestionProgress are shared by QuestionSet, LevelUp and the word-saving methods,
 * which read the word just asked at QuestionNum - 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main_Game03 : MonoBehaviour
{
    /// <summary>
    /// Question is the only state in which Update runs the timer and OnAnswerBtn accepts taps; wait
    /// covers animations and transitions; Standby is the game-over screen, the only state in which
    /// showRewardADS and ExitScene act.
    /// </summary>
    public enum Process
    {
        Ready,
        Question,
        wait,
        Standby
    }

    public Process MyProcess;
    public Text LevelNum;
    public Camera MainCamera;
    /// <summary>
    /// Current question-set pair passed to LoadChallengeData; LevelUp rerolls both together.
    /// </summary>
    private int QuestMainLevel = 1;
    private int QuestSubLevel = 1;
    /// <summary>
    /// Index of the next question within the loaded set; QuestionSet reads it and then increments
    /// it, so after a question is shown the word on screen is at QuestionNum - 1.
    /// </summary>
    private int QuestionNum;
    /// <summary>
    /// Count of questions shown in this run, never reset by LevelUp; it drives the every-10 and
    /// every-20 checkpoints, the difficulty band and the saved record.
    /// </summary>
    private int QuestionProgress;
    private VocabularyData QuestionData = new VocabularyData();
    /// <summary>
    /// Read position in OtherChineseList; each question consumes three wrong answers, and LevelUp
    /// resets it to 0 with the new set.
    /// </summary>
    private int WrongDataId;
    /// <summary>
    /// Card slot (0 to 3) that holds the correct meaning for the current question.
    /// </summary>
    private int AnswerId;
    private int selectId;
    /// <summary>
    /// Outcome code: 1 to 3 for a correct answer from AnsResultData, -1 for a wrong pick or a
    /// timeout.
    /// </summary>
    private int AnsResult;
    public Tool_iTween CurtainL;
    public Tool_iTween CurtainR;

    public GameObject Blackboard;
    public AudioSource Voice_AudioPlayer;
    private string Voicestring;
    public Text Question;
    public Text Description;

    private int NowCatId = 0;
    public GameObject[] Cats;//0:空, 1:悲傷, 2:失望, 3:驚訝, 4:大笑, 5:開心, 6:感動
    public Text CatDialogText;

    public Image TimeBar;
    public Sprite[] TimeBarSprite;
    public Text TimeText;
    /// <summary>
    /// Countdown speed multiplier: the 7-unit timer drains at 1.2 units per real second, so a
    /// question lasts about 5.8 seconds.
    /// </summary>
    private float TimeRate = 1.2f;
    /// <summary>
    /// MaxTime is the divisor for the bar fill; NowTime is what remains and is reset to 7 by each
    /// QuestionSet.
    /// </summary>
    float MaxTime = 7.0f;
    float NowTime = 7.0f;

    public Button[] AnswerBtn;
    public Text[] AnswerText;
    public Tool_iTween UI_Correct;
    public Tool_iTween UI_Wrong;

    public AudioClip SE_Curtain;
    public AudioClip SE_Countdown;
    public AudioClip SE_OK;
    public AudioClip SE_LVup;
    public AudioClip SE_AnswerCorrect;
    public AudioClip SE_AnswerWrong;
    public AudioClip SE_EndGame;
    public AudioClip SE_NoTime;
    public AudioClip SE_Flip;
    /// <summary>
    /// Set once the under-3 warning has played, so it plays once per question and AnswerCheck knows
    /// to cut it off.
    /// </summary>
    private bool isPlayNoTime = false;
    public AudioClip SE_BreakTime;
    public AudioClip SE_GameOver;
    public AudioSource SE_AudioPlayer;
    public AudioSource BG_AudioPlayer;
    public GameObject Count3;
    public GameObject Count2;
    public GameObject Count1;
    public AudioClip HitLo;

    public Image Black;
    public GameObject Cat;

    public GameObject GameOverView;
    public Text GameOverViewNumber;
    public Text BreakTimeViewNumber;
    public GameObject BreakTimeView;
    public GameObject Particle;
    public GameObject NewRecord;

    /// <summary>
    /// Number of times the game-over screen has been shown; the ad continue button appears only
    /// when this is 1, so a run can be continued once.
    /// </summary>
    int ContinueTimes = 0;
    public GameObject ContinueButton;
    public GameObject ContinueTextTW;
    public GameObject ContinueTextCN;

    private Color ColorActiveON = new Color(1, 1, 1, 1);

    public Text GameOverText1;
    /// <summary>
    /// Marks that Continue is leaving the game-over screen, whose ShowGameOver stopped the music,
    /// so Continue restarts it only in that case.
    /// </summary>
    bool ifFromGameOver = false;
    public GameObject ScoreBoard;
    public Text Chance;
    public GameObject GameOverBlack;

    /// <summary>
    /// Number of break screens reached in this run; the highest value across runs is stored under
    /// the "BreakTimeNum" preference.
    /// </summary>
    private int BreakTimeNum = 0;

    //加單字
    public MessageBox MyMessage;
    public GameObject AddWordBtn;

    public GameObject ADWrongBtn;

    public Image UserFace;
    /// <summary>
    /// Previous set pair, kept so LevelUp can avoid loading the same set twice in a row.
    /// </summary>
    private int TempMainNum;
    private int TempSubNum;

    //兩種螢幕比例的設置
    public GameObject CupNum;
    public RectTransform Rec_BlackBoard;
    public RectTransform Rec_TimeBar;
    public RectTransform Rec_Cat;
    public Transform Rec_QCount;
    public Transform Rec_AnswerArea;
    public RectTransform Rec_ADWorngBtn;
    public Transform ConView;
    public Transform GoverView;

    //加字到其他題庫
    public GameObject OtherBookAdd;
    /// <summary>
    /// Word held back when the custom list is full, so a later MoveToUserBook call can file it in a
    /// purchased book.
    /// </summary>
    private string TempEnglish;
    private string TempChinese;
    private string TempDescription;
    public Button MoveToBookBtn1;
    public Button MoveToBookBtn2;
    public Button MoveToBookBtn3;
    public Button MoveToBookBtn4;

    //寶貓對話
    private List<string> CatPerfectDialogue = new List<string>();
    private List<string> CatGreatDialogue = new List<string>();
    private List<string> CatGoodDialogue = new List<string>();
    private List<string> CatWrongDialogue = new List<string>();

    /// <summary>
    /// Setup order matters: LevelUp must load a set before InScene calls QuestionSet, and
    /// LanguageSet loads the cat dialogue before any answer can be shown.
    /// </summary>
    void Start()
    {
        Application.targetFrameRate = 60;
        QuestionNum = 0;
        LevelUp();
        AudioPlayerSet();
        LanguageSet();
        UIInitialize();

        UserFace.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_" + GameData.UserFaceNum);

        // Clears the scoring state so the time-based results of this run start fresh, and then the
        // intro coroutine runs.
        AnsResultData.ResetData();
        StartCoroutine("StartShow");
    }

    void Update()
    {
        switch (MyProcess)
        {
            case Process.Question:
                // Example: at 60 fps, each frame removes about 0.0167 × 1.2 = 0.02 from the 7-unit
                // timer.
                NowTime -= Time.deltaTime * TimeRate;
                if (NowTime < 0)
                {
                    // Clamped to 0 before the timeout is scored, so the display never shows a
                    // negative time; -1 matches no card slot, so it scores as wrong.
                    NowTime = 0;
                    AnswerCheck(-1);
                }
                else if (NowTime < 3 && isPlayNoTime == false)
                {
                    // Runs once per question, when fewer than 3 units remain: a warning sound and
                    // the worried cat pose.
                    isPlayNoTime = true;
                    SE_AudioPlayer.PlayOneShot(SE_NoTime);
                    CatActionSet(-2);
                }
                TimeBarSet();
                break;
        }
    }

    /// <summary>
    /// Tall screens (aspect above 1.84) get scaled-down elements at fixed offsets so everything
    /// fits; other screens only move the cat.
    /// </summary>
    void UIInitialize()
    {
        //長比例寬螢幕適配
        if (GameData.UserScreenRatio > 1.84f)
        {
            // These scales and positions are tuned for the tall layout; BlackBoardIN uses the same
            // 1.84 threshold to pick its matching target height.
            Rec_BlackBoard.localScale = new Vector2(0.9f, 0.9f);

            Rec_TimeBar.localScale = new Vector2(0.82f, 0.82f);
            Rec_TimeBar.localPosition = new Vector2(0f, 124f);

            Rec_Cat.localScale = new Vector2(0.86f, 0.86f);
            Rec_Cat.localPosition = new Vector2(22f, 28f);

            Rec_QCount.localScale = new Vector2(0.85f, 0.85f);
            Rec_QCount.localPosition = new Vector2(191f, 32f);

            Rec_AnswerArea.localScale = new Vector2(0.86f, 0.86f);
            Rec_AnswerArea.localPosition = new Vector2(-3f, -36f);

            Rec_ADWorngBtn.localScale = new Vector2(0.88f, 0.88f);
            Rec_ADWorngBtn.localPosition = new Vector2(172f, -525f);

            ConView.localScale = new Vector2(0.86f, 0.86f);
            GoverView.localScale = new Vector2(0.86f, 0.86f);

            Debug.Log("長比例螢幕適配!");
        }
        else
        {
            Rec_Cat.localPosition = new Vector2(0f, 7f);
        }
    }

    /// <summary>
    /// Switching to wait first stops Update from scoring a second timeout and makes OnAnswerBtn
    /// ignore further taps while the result plays.
    /// </summary>
    void AnswerCheck(int InputId)
    {
        MyProcess = Process.wait;
        // Stopping the SE source cuts off every one-shot on it, including the running-out-of-time
        // clip, before the result sounds start.
        if (isPlayNoTime == true)
        {
            isPlayNoTime = false;
            SE_AudioPlayer.Stop();
        }
        selectId = InputId;
        // A timeout passes -1, so it skips the button press animation, which indexes AnswerBtn by
        // the id.
        if (selectId >= 0)
        {
            StartCoroutine(ButtonAni(InputId));
        }
        // Only a correct pick asks AnsResultData for a grade, based on the time left; CatActionSet
        // treats 1 as good, 2 as great and 3 as perfect.
        if (selectId == AnswerId)
        {
            AnsResult = AnsResultData.AnswerCheck(NowTime);
        }
        else
        {
            AnsResult = -1;
        }
        StartCoroutine(AnswerResultShow());
    }

    /// <summary>
    /// Shows the correct or wrong badge, flips the cards to their backs, fades the badge out, and
    /// then decides whether the run ends or continues.
    /// </summary>
    IEnumerator AnswerResultShow()
    {
        switch (AnsResult)
        {
            // Results 1 to 3 share the correct path; any other value falls through to the wrong
            // path.
            case 1:
            case 2:
            case 3:
                UI_Correct.gameObject.SetActive(true);
                Description.gameObject.SetActive(true);
                CatActionSet(AnsResult);
                SE_AudioPlayer.PlayOneShot(SE_AnswerCorrect);
                yield return new WaitForSeconds(0.8f);

                FlipToBack();
                yield return new WaitForSeconds(0.3f);
                UI_Correct.ColorTo(new Color(1, 1, 1, 0), 0.3f);
                UI_Correct.ScaleTo(false, new Vector3(0, 0, 0), 0.3f);
                yield return new WaitForSeconds(0.3f);
                UI_Correct.gameObject.SetActive(false);
                break;

            default:
                UI_Wrong.gameObject.SetActive(true);
                Description.gameObject.SetActive(true);
                CatActionSet(0);
                yield return new WaitForSeconds(0.1f);
                Voice_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_ChallengeNo"));
                SE_AudioPlayer.PlayOneShot(SE_AnswerWrong);
                yield return new WaitForSeconds(0.8f);

                FlipToBack();
                yield return new WaitForSeconds(0.3f);
                UI_Wrong.ColorTo(new Color(1, 1, 1, 0), 0.3f);
                UI_Wrong.ScaleTo(false, new Vector3(0, 0, 0), 0.3f);
                yield return new WaitForSeconds(0.3f);
                UI_Wrong.gameObject.SetActive(false);
                break;
        }

        // QuestionProgress was already incremented in QuestionSet, so these checks count finished
        // questions. Example: after the 20th question, 20 % 20 == 0 shows the break screen and
        // loads a new set; after the 10th or 30th, a new set loads and play continues at once;
        // otherwise the next question of the same set follows.
        if (AnsResult < 0)
        {
            StartCoroutine(QuestionToResult());
        }
        else
        {
            //每次出題後判斷進度
            if (QuestionProgress % 20 == 0)
            {
                // The break screen stays up; play resumes when Continue is called, which hides
                // BreakTimeView.
                ShowBreakTime();
                LevelUp();
            }
            else if (QuestionProgress % 10 == 0)
            {
                // LevelUp must run before Continue, because Continue starts QuestionResetShow,
                // which reads from index 0 of the newly loaded set.
                LevelUp();
                Continue();
            }
            else
            {
                StartCoroutine(QuestionResetShow());
            }
        }
    }

    /// <summary>
    /// Closes the curtains with the end sounds, then opens the game-over screen after a short
    /// delay.
    /// </summary>
    IEnumerator QuestionToResult()
    {
        yield return new WaitForSeconds(0.1f);
        SE_AudioPlayer.PlayOneShot(SE_EndGame);
        yield return new WaitForSeconds(0.1f);
        SE_AudioPlayer.PlayOneShot(SE_Curtain);
        // The Form mode moves the curtains to one end of their tween; Continue uses the To mode to
        // reverse it.
        CurtainL.MoveTo(CurtainL.MoveSetMode.Form, 0.5f, iTween.EaseType.easeOutBack);
        CurtainR.MoveTo(CurtainR.MoveSetMode.Form, 0.5f, iTween.EaseType.easeOutBack);
        CurtainL.ScaleTo(false, CurtainL.ScaleSetMode.Form, 0.7f, iTween.EaseType.easeOutBack);
        CurtainR.ScaleTo(false, CurtainR.ScaleSetMode.Form, 0.7f, iTween.EaseType.easeOutBack);
        yield return new WaitForSeconds(0.3f);
        ShowGameOver();
    }

    /// <summary>
    /// Shows the game-over overlay with the reached count, updates the best record, and enters
    /// Standby so the exit and ad buttons work.
    /// </summary>
    void ShowGameOver()
    {
        GameOverBlack.SetActive(true);
        GameOverView.SetActive(true);
        ScoreBoard.SetActive(false);
        ADWrongBtn.SetActive(true);
        BG_AudioPlayer.Stop();
        SE_AudioPlayer.PlayOneShot(SE_GameOver);

        // QuestionNum - 1 is the word that was just missed, because QuestionSet increments
        // QuestionNum after filling the cards.
        UnityEngine.Debug.Log(QuestionData.EnglishList[QuestionNum - 1]);
        UnityEngine.Debug.Log(QuestionData.DescriptionList[QuestionNum - 1]);

        AddWordBtn.SetActive(true);

        ContinueTimes++;

        // The best QuestionProgress is kept under the "LimitLevel2" preference; the new-record
        // badge shows only when it is strictly beaten.
        if (QuestionProgress > PlayerPrefs.GetInt("LimitLevel2", 0))
        {
            PlayerPrefs.SetInt("LimitLevel2", QuestionProgress);
            NewRecord.SetActive(true);
        }

        // The continue offer appears only on the first game over of the scene, since ContinueTimes
        // has just been incremented.
        if (ContinueTimes == 1)
        {
            ContinueButton.SetActive(true);
        }
        else
        {
            ContinueButton.SetActive(false);
        }
        MyProcess = Process.Standby;

        GameOverViewNumber.text = QuestionProgress.ToString();
        ifFromGameOver = true;
    }

    //加入單字
    public void AddWord()
    {
        // Saves the missed word (index QuestionNum - 1) to the custom word list. Result 1 means it
        // was added, -1 means the list is full, and any other value is reported as already
        // present.
        int ifAddSuccess = CustomWordData.AddCustomWord(QuestionData.EnglishList[QuestionNum - 1], QuestionData.ChineseList[QuestionNum - 1], QuestionData.DescriptionList[QuestionNum - 1]);
        string TempStr = string.Empty;

        // Case -1 is matched before default even though default is written first.
        switch (ifAddSuccess)
        {
            case 1:
                SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_AddScore"));
                if (GameData.UserLanguage == "CN")
                {
                    TempStr = "加入标记词库成功！";
                }
                else
                {
                    TempStr = "加入標記字庫成功！";
                }
                MyMessage.ShowBox_AutoClose(TempStr, 0.3f);

                //此處紀錄存到第幾個 藍色字典號碼
                CustomWordData.SaveData();

                AddWordBtn.SetActive(false);
                break;

            default:
                SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/meowTalk"));
                if (GameData.UserLanguage == "CN")
                {
                    TempStr = "字库已存在此单字！";
                }
                else
                {
                    TempStr = "字庫已存在此單字！";
                }
                MyMessage.ShowBox_AutoClose(TempStr, 0.3f);
                break;

            case -1:
                // Stores the word in the Temp fields and opens the book picker only if at least
                // one extra book was bought; otherwise it only reports that the list is full.
                SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/meowTalk"));
                //先判斷玩家有沒有購買更多的vocabulary字庫
                if (PlayerPrefs.GetInt("HowManyBookBuy", 0) == 0)
                {
                    if (GameData.UserLanguage == "CN")
                    {
                        TempStr = "字库空间已满！";
                    }
                    else
                    {
                        TempStr = "字庫空間已滿！";
                    }
                    MyMessage.ShowBox_AutoClose(TempStr, 0.3f);
                }
                else
                {
                    TempEnglish = QuestionData.EnglishList[QuestionNum - 1];
                    TempChinese = QuestionData.ChineseList[QuestionNum - 1];
                    TempDescription = QuestionData.DescriptionList[QuestionNum - 1];

                    CheckHowManyBookBuy();

                    OtherBookAdd.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Enables the first N book buttons for N from 1 to 4 purchased books. Any other count changes
    /// nothing, and it never disables buttons, so ones enabled earlier stay enabled.
    /// </summary>
    private void CheckHowManyBookBuy()
    {
        switch (PlayerPrefs.GetInt("HowManyBookBuy", 0))
        {
            case 1:
                MoveToBookBtn1.image.color = ColorActiveON;
                MoveToBookBtn1.interactable = true;
                break;

            case 2:
                MoveToBookBtn1.image.color = ColorActiveON;
                MoveToBookBtn1.interactable = true;
                MoveToBookBtn2.image.color = ColorActiveON;
                MoveToBookBtn2.interactable = true;
                break;

            case 3:
                MoveToBookBtn1.image.color = ColorActiveON;
                MoveToBookBtn1.interactable = true;
                MoveToBookBtn2.image.color = ColorActiveON;
                MoveToBookBtn2.interactable = true;
                MoveToBookBtn3.image.color = ColorActiveON;
                MoveToBookBtn3.interactable = true;
                break;

            case 4:
                MoveToBookBtn1.image.color = ColorActiveON;
                MoveToBookBtn1.interactable = true;
                MoveToBookBtn2.image.color = ColorActiveON;
                MoveToBookBtn2.interactable = true;
                MoveToBookBtn3.image.color = ColorActiveON;
                MoveToBookBtn3.interactable = true;
                MoveToBookBtn4.image.color = ColorActiveON;
                MoveToBookBtn4.interactable = true;
                break;
        }
    }

    // ToWhichBook  第幾個單字庫
    public void MoveToUserBook(int ToWhichBook)
    {
        // Files the held word in the chosen purchased book and saves that book whatever the add
        // result. A number outside 1 to 4 leaves ifAddSuccess at 0, which reports the word as
        // already present.
        int ifAddSuccess = 0;
        string TempStr = string.Empty;

        //將單字存入對應的單字庫中
        switch (ToWhichBook)
        {
            case 1:
                ifAddSuccess = UserWordData1.AddUserWordData1(TempEnglish, TempChinese, TempDescription);
                print(ifAddSuccess);
                //此處紀錄存到第幾個 藍色字典號碼
                UserWordData1.SaveData();
                break;

            case 2:
                ifAddSuccess = UserWordData2.AddUserWordData2(TempEnglish, TempChinese, TempDescription);
                //此處紀錄存到第幾個 藍色字典號碼
                UserWordData2.SaveData();
                break;

            case 3:
                ifAddSuccess = UserWordData3.AddUserWordData3(TempEnglish, TempChinese, TempDescription);
                //此處紀錄存到第幾個 藍色字典號碼
                UserWordData3.SaveData();
                break;

            case 4:
                ifAddSuccess = UserWordData4.AddUserWordData4(TempEnglish, TempChinese, TempDescription);
                //此處紀錄存到第幾個 藍色字典號碼
                UserWordData4.SaveData();
                break;
        }

        // Same result codes as the custom list: 1 added, 0 already present, -1 full. Only success
        // closes the picker and hides the add button.
        switch (ifAddSuccess)
        {
            case 1:
                SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_AddScore"));

                AddWordBtn.SetActive(false);
                OtherBookAdd.SetActive(false);

                if (GameData.UserLanguage == "CN")
                {
                    TempStr = "加入标记词库成功！";
                }
                else
                {
                    TempStr = "加入標記字庫成功！";
                }
                MyMessage.ShowBox_AutoClose(TempStr, 0.3f);
                break;

            case 0:
                SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/meowTalk"));
                if (GameData.UserLanguage == "CN")
                {
                    TempStr = "字库已存在此单字！";
                }
                else
                {
                    TempStr = "字庫已存在此單字！";
                }
                MyMessage.ShowBox_AutoClose(TempStr, 0.3f);
                break;

            case -1:
                SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/meowTalk"));
                if (GameData.UserLanguage == "CN")
                {
                    TempStr = "字库空间已满！";
                }
                else
                {
                    TempStr = "字庫空間已滿！";
                }
                MyMessage.ShowBox_AutoClose(TempStr, 0.3f);
                break;
        }
    }



    //關閉字卡
    public void CloseWordFun()
    {
        OtherBookAdd.SetActive(false);
    }

    /// <summary>
    /// Resumes play from the game-over or break screen, or straight after a 10-question checkpoint:
    /// it hides the overlays, starts the next question, and opens the curtains.
    /// </summary>
    public void Continue()
    {
        AddWordBtn.SetActive(false);
        GameOverView.SetActive(false);
        GameOverBlack.SetActive(false);
        BreakTimeView.SetActive(false);
        ScoreBoard.SetActive(true);
        ADWrongBtn.SetActive(false);
        // Music is restarted only when coming from game over; the break and checkpoint paths never
        // stopped it.
        if (ifFromGameOver)
        {
            ifFromGameOver = false;
            BG_AudioPlayer.Play();
        }
        StartCoroutine(QuestionResetShow());
        SE_AudioPlayer.PlayOneShot(SE_Curtain);
        CurtainL.MoveTo(CurtainL.MoveSetMode.To, 0.5f, iTween.EaseType.easeOutBack);
        CurtainR.MoveTo(CurtainR.MoveSetMode.To, 0.5f, iTween.EaseType.easeOutBack);
        CurtainL.ScaleTo(false, CurtainL.ScaleSetMode.To, 0.7f, iTween.EaseType.easeOutBack);
        CurtainR.ScaleTo(false, CurtainR.ScaleSetMode.To, 0.7f, iTween.EaseType.easeOutBack);
    }

    /// <summary>
    /// Fills the board and the four cards from the set at QuestionNum. The caller must have loaded
    /// a set through LevelUp, with at least QuestionNum + 1 questions and three unused wrong
    /// answers.
    /// </summary>
    void QuestionSet()
    {
        Description.text = QuestionData.DescriptionList[QuestionNum];
        Description.gameObject.SetActive(false);
        Voicestring = QuestionData.EnglishList[QuestionNum];
        Question.text = QuestionData.EnglishList[QuestionNum];
        // Range with int bounds excludes the maximum, so AnswerId is 0, 1, 2 or 3.
        AnswerId = UnityEngine.Random.Range(0, 4);
        AnswerText[AnswerId].text = QuestionData.ChineseList[QuestionNum];
        // Fills the other three slots in circular order after the correct one. Example: AnswerId =
        // 2 with WrongDataId = 6 puts wrong answers 6, 7 and 8 into slots 3, 0 and 1.
        for (int i = 1; i < 4; i++)
        {
            int TempAnswerId = AnswerId + i;
            if (TempAnswerId >= 4)
            {
                TempAnswerId = TempAnswerId - 4;
            }
            AnswerText[TempAnswerId].text = QuestionData.OtherChineseList[WrongDataId];
            WrongDataId++;
        }
        // Incremented here, when the question is shown, so the progress checks in AnswerResultShow
        // and the game-over count both include the question just answered.
        QuestionProgress++;
        QuestionNum++;
        NowTime = 7;
        TimeBarSet();
    }

    /// <summary>
    /// Moves from one question to the next: clears the cat, slides the board out, swaps the content
    /// while it is hidden, bumps the counter, slides the board back, flips the cards face up and
    /// plays the word, then reopens input.
    /// </summary>
    IEnumerator QuestionResetShow()
    {
        CatActionSet(-1);
        BlackBoardOUT();
        yield return new WaitForSeconds(0.2f);
        QuestionSet();

        // The counter pulses to 1.3 and back while its text changes to the new QuestionProgress.
        iTween.ScaleTo(LevelNum.gameObject, new Vector3(1.3f, 1.3f, 1.3f), 0.2f);
        LevelNum.text = QuestionProgress.ToString();
        Particle.SetActive(true);
        SE_AudioPlayer.PlayOneShot(SE_LVup);

        yield return new WaitForSeconds(0.1f);

        iTween.ScaleTo(LevelNum.gameObject, new Vector3(1f, 1f, 1f), 0.1f);

        BlackBoardIN();
        yield return new WaitForSeconds(0.1f);
        FlipToFront();

        yield return new WaitForSeconds(0.1f);
        PlayVoice();
        // Input and the timer resume only after the voice has started, so the time taken by the
        // animations does not count.
        MyProcess = Process.Question;
    }

    /// <summary>
    /// Shows the break screen with the progress so far; Continue has to be called to resume.
    /// </summary>
    void ShowBreakTime()
    {
        BreakTimeView.SetActive(true);
        SE_AudioPlayer.PlayOneShot(SE_BreakTime);

        BreakTimeViewNumber.text = QuestionProgress.ToString();

        // The stored value keeps the most breaks reached in any single run, not a total across
        // runs.
        BreakTimeNum++;
        if (BreakTimeNum > PlayerPrefs.GetInt("BreakTimeNum", 0))
        {
            PlayerPrefs.SetInt("BreakTimeNum", BreakTimeNum);
            print("BreakTimeNum=" + BreakTimeNum);
        }
    }
    /// <summary>
    /// Card taps count only in the Question state, so taps during animations or on the game-over
    /// screen are ignored.
    /// </summary>
    public void OnAnswerBtn(int Id)
    {
        if (MyProcess == Process.Question)
        {
            SE_AudioPlayer.PlayOneShot(SE_OK);
            AnswerCheck(Id);
        }
    }

    public void LoadCatDialogue()
    {
        TextAsset asset = (TextAsset)Resources.Load("ETCData/CatDialogue_Game", typeof(TextAsset));
        if (asset != null)
        {
            string dataText = asset.text;

            string[] lineArray = dataText.Split('\n');
            if (lineArray.Length >= 8)
            {
                if (GameData.UserLanguage == "CN")
                {
                    CatPerfectDialogue.AddRange(lineArray[4].Split('\t'));
                    CatGreatDialogue.AddRange(lineArray[5].Split('\t'));
                    CatGoodDialogue.AddRange(lineArray[6].Split('\t'));
                    CatWrongDialogue.AddRange(lineArray[7].Split('\t'));
                }
                else
                {
                    CatPerfectDialogue.AddRange(lineArray[0].Split('\t'));
                    CatGreatDialogue.AddRange(lineArray[1].Split('\t'));
                    CatGoodDialogue.AddRange(lineArray[2].Split('\t'));
                    CatWrongDialogue.AddRange(lineArray[3].Split('\t'));
                }
            }
        }
    }

    /// <summary>
    /// Sets the cat pose and speech bubble. -2 shows pose 7 when time runs low, -1 shows the blank
    /// pose 0 and shrinks the bubble, 0 shows a random pose from 1 to 3 with a wrong line, and any
    /// other value shows a random pose from 4 to 6 with a line graded by the result.
    /// </summary>
    void CatActionSet(int ActionMode)
    {
        //傷心
        if (ActionMode == -2)
        {
            if (NowCatId >= 0)
            {
                //啥都沒有
                Cats[NowCatId].SetActive(false);
                //傷心
                Cats[7].SetActive(true);
                NowCatId = 7;
            }
        }
        //空白
        else if (ActionMode == -1)
        {
            //除錯
            if (NowCatId >= 0)
            {
                //啥都沒有
                Cats[NowCatId].SetActive(false);
                Cats[0].SetActive(true);
                NowCatId = 0;
                iTween.ScaleTo(CatDialogText.transform.parent.gameObject, new Vector3(0, 0, 0), 0.3f);
            }
        }
        //失望
        else if (ActionMode == 0)
        {
            // The bubble is turned off before the text changes and on again after, so the new line
            // appears when it becomes active.
            CatDialogText.transform.parent.gameObject.SetActive(false);
            int TempId = UnityEngine.Random.Range(1, 4);
            Cats[NowCatId].SetActive(false);
            Cats[TempId].SetActive(true);
            NowCatId = TempId;
            CatDialogText.text = CatWrongDialogue[UnityEngine.Random.Range(0, CatWrongDialogue.Count)];
            CatDialogText.transform.parent.gameObject.SetActive(true);
        }
        //答對好壞
        else
        {
            CatDialogText.transform.parent.gameObject.SetActive(false);
            int TempId = UnityEngine.Random.Range(4, 7);
            Cats[NowCatId].SetActive(false);
            Cats[TempId].SetActive(true);
            NowCatId = TempId;

            // 1 takes a good line, 2 a great line, and any other positive result a perfect line.
            if (ActionMode == 1)
            {
                CatDialogText.text = CatGoodDialogue[UnityEngine.Random.Range(0, CatGoodDialogue.Count)];
            }
            else if (ActionMode == 2)
            {
                CatDialogText.text = CatGreatDialogue[UnityEngine.Random.Range(0, CatGreatDialogue.Count)];
            }
            else
            {
                CatDialogText.text = CatPerfectDialogue[UnityEngine.Random.Range(0, CatPerfectDialogue.Count)];
            }
            CatDialogText.transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Each sound setting defaults to 1 (on); a stored 0 mutes that source, and any other value
    /// uses its normal volume.
    /// </summary>
    void AudioPlayerSet()
    {
        if (PlayerPrefs.GetInt("setting_BG", 1) == 0)
        { BG_AudioPlayer.volume = 0; }
        else
        { BG_AudioPlayer.volume = 0.7f; }
        if (PlayerPrefs.GetInt("setting_SE", 1) == 0)
        { SE_AudioPlayer.volume = 0; }
        else
        { SE_AudioPlayer.volume = 1.0f; }
        if (PlayerPrefs.GetInt("setting_OS", 1) == 0)
        { Voice_AudioPlayer.volume = 0; }
        else
        { Voice_AudioPlayer.volume = 1.0f; }
    }

    /// <summary>
    /// Loads the cat dialogue for the current language and sets the game-over caption; only CN
    /// swaps the continue-text objects.
    /// </summary>
    void LanguageSet()
    {
        LoadCatDialogue();

        if (GameData.UserLanguage == "CN")
        {
            ContinueTextCN.SetActive(true);
            ContinueTextTW.SetActive(false);
            GameOverText1.text = "完成关卡数";
        }
        else
        {
            GameOverText1.text = "完成關卡數";
        }
    }

    /// <summary>
    /// Picks a random set whose main level depends on progress: below 100 it is 1 to 2, from 100 to
    /// 199 it is 3 to 4, from 200 to 299 it is 5 to 6, and from 300 on it is any of 1 to 6; the sub
    /// level is always 1 to 5.
    /// </summary>
    void LevelUp()
    {
        if (QuestionProgress < 100)
        {
            QuestMainLevel = UnityEngine.Random.Range(1, 3);
            QuestSubLevel = UnityEngine.Random.Range(1, 6);
            // If the pair repeats the previous set, it is redrawn once; the second draw is used
            // even if it repeats too.
            if (QuestMainLevel == TempMainNum && QuestSubLevel == TempSubNum)
            {
                QuestMainLevel = UnityEngine.Random.Range(1, 3);
                QuestSubLevel = UnityEngine.Random.Range(1, 6);
            }
            QuestionData.LoadChallengeData(QuestMainLevel, QuestSubLevel);
        }
        else if (QuestionProgress >= 100 && QuestionProgress < 200)
        {
            QuestMainLevel = UnityEngine.Random.Range(3, 5);
            QuestSubLevel = UnityEngine.Random.Range(1, 6);
            if (QuestMainLevel == TempMainNum && QuestSubLevel == TempSubNum)
            {
                QuestMainLevel = UnityEngine.Random.Range(3, 5);
                QuestSubLevel = UnityEngine.Random.Range(1, 6);
            }
            QuestionData.LoadChallengeData(QuestMainLevel, QuestSubLevel);
        }
        else if (QuestionProgress >= 200 && QuestionProgress < 300)
        {
            QuestMainLevel = UnityEngine.Random.Range(5, 7);
            QuestSubLevel = UnityEngine.Random.Range(1, 6);
            if (QuestMainLevel == TempMainNum && QuestSubLevel == TempSubNum)
            {
                QuestMainLevel = UnityEngine.Random.Range(5, 7);
                QuestSubLevel = UnityEngine.Random.Range(1, 6);
            }
            QuestionData.LoadChallengeData(QuestMainLevel, QuestSubLevel);
        }
        else
        {
            QuestMainLevel = UnityEngine.Random.Range(1, 7);
            QuestSubLevel = UnityEngine.Random.Range(1, 6);
            if (QuestMainLevel == TempMainNum && QuestSubLevel == TempSubNum)
            {
                QuestMainLevel = UnityEngine.Random.Range(1, 7);
                QuestSubLevel = UnityEngine.Random.Range(1, 6);
            }
            QuestionData.LoadChallengeData(QuestMainLevel, QuestSubLevel);
        }

        // Remembered so the next call can avoid this pair.
        TempMainNum = QuestMainLevel;
        TempSubNum = QuestSubLevel;

        // Both read positions restart because a new set was just loaded; QuestionSet must not run
        // on an old index after this.
        QuestionNum = 0;
        WrongDataId = 0;
        Debug.Log("讀取文件" + QuestMainLevel + "-" + QuestSubLevel);
    }

    /// <summary>
    /// Chooses the bar sprite by time left and fills the bar in proportion. Example: NowTime 3.5 is
    /// above 3 and at most 5, so it uses sprite 1, a fill of 3.5 / 7 = 0.5 and the text "3.5".
    /// </summary>
    void TimeBarSet()
    {
        if (NowTime <= 1.5f)
        {
            TimeBar.sprite = TimeBarSprite[3];
        }
        else if (NowTime <= 3f)
        {
            TimeBar.sprite = TimeBarSprite[2];
        }
        else if (NowTime <= 5f)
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
    /// Plays the clip whose resource name is the English word; a missing clip plays nothing and
    /// returns false.
    /// </summary>
    bool PlayVoice()
    {
        AudioClip NewClip = (AudioClip)Resources.Load("Sound/Voice/" + Voicestring);
        if (NewClip != null)
        {
            Voice_AudioPlayer.PlayOneShot(NewClip);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Sending the app to the background drops the timer to 0.1, so a running question times out
    /// almost at once on return. In other states QuestionSet later resets the timer to 7.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            NowTime = 0.1f;
        }
    }


    //問題時間 -> 跳出獎勵廣告
    public void showRewardADS()
    {
        // Runs only on the game-over screen; the button is hidden first so the ad cannot be
        // requested twice.
        if (MyProcess == Process.Standby)
        {
            ContinueButton.SetActive(false);

            // The state returns to Standby right after Show is called; the outcome is handled
            // later in HandleShowResult.
            MyProcess = Process.wait;
            if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
            {
                var options = new UnityEngine.Advertisements.ShowOptions { resultCallback = HandleShowResult };
                UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
            }
            MyProcess = Process.Standby;
        }
    }
    /// <summary>
    /// Only a finished ad continues the run; a skipped ad does nothing, and a failure shows a retry
    /// message.
    /// </summary>
    void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                // Mirrors the checkpoint in AnswerResultShow: if the run ended on a 10-question
                // boundary, a new set is loaded before Continue reads from it.
                if (QuestionProgress % 10 == 0)
                {
                    LevelUp();
                }
                Continue();
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                if (GameData.UserLanguage == "CN")
                {
                    MyMessage.ShowBox("读取广告失败，请稍后再试。\n或将游戏完整关闭后，重开APP");
                }
                else
                {
                    MyMessage.ShowBox("讀取廣告失敗，請稍後再試。\n或將遊戲完整關閉後，重開APP");
                }
                break;
        }
    }
    /// <summary>
    /// Waits 0.2 seconds and changes nothing.
    /// </summary>
    IEnumerator SetToSandBy()
    {
        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Intro: a hit sound, a fade from black over 2 seconds, the cup counter scaling in and then
    /// out, then the camera zoom starts.
    /// </summary>
    IEnumerator StartShow()
    {
        SE_AudioPlayer.PlayOneShot(HitLo);
        yield return new WaitForSeconds(0.1f);

        Black.color = new Color(1, 1, 1, 1);
        Black.CrossFadeAlpha(0, 2, true);
        iTween.ScaleTo(CupNum, new Vector3(0.6f, 0.6f, 1), 1f);

        yield return new WaitForSeconds(1.7f);

        Black.gameObject.SetActive(false);
        // Calls CameraAnimation every 0.01 seconds until it cancels itself.
        InvokeRepeating("CameraAnimation", 0f, 0.01f);
        iTween.ScaleTo(CupNum, new Vector3(0f, 0f, 1), 1f);
    }

    /// <summary>
    /// Each call lowers the camera by 4 units while it is above 0 and widens the view by 7.4 until
    /// the orthographic size reaches 563. The zoom's end, not the height, stops the repeat and
    /// starts InScene.
    /// </summary>
    void CameraAnimation()
    {
        if (MainCamera.transform.localPosition.y > 0)
        {
            MainCamera.transform.localPosition = MainCamera.transform.localPosition - new Vector3(0, 4, 0);
        }
        if (MainCamera.orthographicSize < 563)
        {
            MainCamera.orthographicSize = MainCamera.orthographicSize + 7.4f;
        }
        else
        {
            CancelInvoke("CameraAnimation");
            Cat.SetActive(true);
            StartCoroutine(InScene());
        }
    }

    /// <summary>
    /// Shows the first question (from the set loaded in Start), runs the 3-2-1 countdown, starts
    /// the music, and only then opens input.
    /// </summary>
    IEnumerator InScene()
    {
        // Filled while the board is still off screen, so the content is ready when BlackBoardIN
        // slides it in.
        QuestionSet();

        yield return new WaitForSeconds(0.5f);

        Count3.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        SE_AudioPlayer.PlayOneShot(SE_Countdown);
        yield return new WaitForSeconds(0.6f);

        Count2.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        SE_AudioPlayer.PlayOneShot(SE_Countdown);
        yield return new WaitForSeconds(0.6f);

        Count1.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        SE_AudioPlayer.PlayOneShot(SE_Countdown);
        yield return new WaitForSeconds(0.6f);

        SE_AudioPlayer.PlayOneShot(SE_Curtain);
        yield return new WaitForSeconds(0.2f);
        BG_AudioPlayer.Play();
        ScoreBoard.SetActive(true);
        BlackBoardIN();
        yield return new WaitForSeconds(0.4f);
        PlayVoice();
        yield return new WaitForSeconds(0.2f);
        MyProcess = Process.Question;
    }

    /// <summary>
    /// Fades the screen and the music out over 0.3 seconds before loading the menu scene.
    /// </summary>
    IEnumerator ExitSceneAni()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 0.3f);
        iTween.AudioTo(BG_AudioPlayer.gameObject, 0, 1, 0.3f);
        yield return new WaitForSeconds(0.3f);

        SceneManager.LoadScene("Scene_ChanllengeMenu");
    }

    /// <summary>
    /// Only acts on the game-over screen; switching to wait prevents a second tap from starting the
    /// exit again.
    /// </summary>
    public void ExitScene()
    {
        if (MyProcess == Process.Standby)
        {
            MyProcess = Process.wait;
            UI_DayMission.PlayLimit = true;
            SE_AudioPlayer.PlayOneShot(SE_OK);
            StartCoroutine("ExitSceneAni");
        }
    }

    /// <summary>
    /// Both flip routines are started by name so they can be stopped by name, which keeps a flip to
    /// the back and a flip to the front from running at once.
    /// </summary>
    void FlipToBack()
    {
        StopCoroutine("FlipToBackAni");
        StopCoroutine("FlipToFrontAni");
        StartCoroutine("FlipToBackAni");
    }
    void FlipToFront()
    {
        StopCoroutine("FlipToBackAni");
        StopCoroutine("FlipToFrontAni");
        StartCoroutine("FlipToFrontAni");
    }
    /// <summary>
    /// Pulses all cards, swaps in the back sprite at the middle of the pulse, and hides the answer
    /// texts.
    /// </summary>
    IEnumerator FlipToBackAni()
    {
        SE_AudioPlayer.PlayOneShot(SE_Flip);
        Particle.SetActive(false);
        // Clears the tint that ButtonAni put on the picked card.
        AnswerBtn[0].image.color = new Color(1, 1, 1, 1);
        AnswerBtn[1].image.color = new Color(1, 1, 1, 1);
        AnswerBtn[2].image.color = new Color(1, 1, 1, 1);
        AnswerBtn[3].image.color = new Color(1, 1, 1, 1);
        iTween.ScaleTo(AnswerBtn[0].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        iTween.ScaleTo(AnswerBtn[1].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        iTween.ScaleTo(AnswerBtn[2].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        iTween.ScaleTo(AnswerBtn[3].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(AnswerBtn[0].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[1].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[2].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[3].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        // The sprite swap happens after the 0.1 s wait, while the cards are near their largest
        // scale, so the change is hidden inside the pulse.
        AnswerBtn[0].image.sprite = Resources.Load<Sprite>("LoadImage/PokerBack");
        AnswerBtn[1].image.sprite = Resources.Load<Sprite>("LoadImage/PokerBack");
        AnswerBtn[2].image.sprite = Resources.Load<Sprite>("LoadImage/PokerBack");
        AnswerBtn[3].image.sprite = Resources.Load<Sprite>("LoadImage/PokerBack");
        AnswerText[0].gameObject.SetActive(false);
        AnswerText[1].gameObject.SetActive(false);
        AnswerText[2].gameObject.SetActive(false);
        AnswerText[3].gameObject.SetActive(false);
    }
    /// <summary>
    /// The reverse of FlipToBackAni: the front sprite and the answer texts return at the middle of
    /// the pulse.
    /// </summary>
    IEnumerator FlipToFrontAni()
    {
        SE_AudioPlayer.PlayOneShot(SE_Flip);
        iTween.ScaleTo(AnswerBtn[0].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        iTween.ScaleTo(AnswerBtn[1].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        iTween.ScaleTo(AnswerBtn[2].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        iTween.ScaleTo(AnswerBtn[3].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(AnswerBtn[0].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[1].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[2].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        iTween.ScaleTo(AnswerBtn[3].gameObject, new Vector3(1f, 1f, 1f), 0.15f);
        AnswerBtn[0].image.sprite = Resources.Load<Sprite>("LoadImage/PokerFront");
        AnswerBtn[1].image.sprite = Resources.Load<Sprite>("LoadImage/PokerFront");
        AnswerBtn[2].image.sprite = Resources.Load<Sprite>("LoadImage/PokerFront");
        AnswerBtn[3].image.sprite = Resources.Load<Sprite>("LoadImage/PokerFront");
        AnswerText[0].gameObject.SetActive(true);
        AnswerText[1].gameObject.SetActive(true);
        AnswerText[2].gameObject.SetActive(true);
        AnswerText[3].gameObject.SetActive(true);
    }

    /// <summary>
    /// Tints the picked card and pulses it; InputId must be 0 to 3, which is why AnswerCheck skips
    /// this for a timeout.
    /// </summary>
    IEnumerator ButtonAni(int InputId)
    {
        AnswerBtn[InputId].image.color = new Color(1, 1, 0.8f, 1);
        iTween.ScaleTo(AnswerBtn[InputId].gameObject, new Vector3(1.1f, 1.1f, 1.1f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(AnswerBtn[InputId].gameObject, new Vector3(1f, 1f, 1f), 0.2f);
    }

    /// <summary>
    /// The target height matches the layout chosen in UIInitialize: 456 on tall screens and 480 on
    /// others.
    /// </summary>
    void BlackBoardIN()
    {
        if (GameData.UserScreenRatio > 1.84f)
        {
            iTween.MoveTo(Blackboard, new Vector2(0, 456f), 0.2f);
        }
        else
        {
            iTween.MoveTo(Blackboard, new Vector2(0, 480f), 0.2f);
        }
    }

    /// <summary>
    /// Slides the board to a height of 690 so QuestionResetShow can change its text while it is out
    /// of view.
    /// </summary>
    void BlackBoardOUT()
    {
        iTween.MoveTo(Blackboard, new Vector2(0, 690f), 0.3f);
    }
}
