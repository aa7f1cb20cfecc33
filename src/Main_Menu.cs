/*
 * Runs the main map screen of a vocabulary game. It shows a horizontally scrolled row of chapter
 * houses, a 20-button stage grid paged up to five times, a stage start menu, settings, a daily
 * word, a talking cat and a word-teaching panel. Input passes through MyProcess: handlers act only
 * in Standby, switch to wait while something animates, and coroutines such as setToStandby hand
 * control back after a short delay; ifInMap separately gates swiping and the back key. Progress,
 * settings, coins and unlock flags live in PlayerPrefs. Values shared across scenes (chapter,
 * mode, stage, page, final stage) live in GameData statics, which other scenes read after
 * ExitScene loads them. Start builds the screen in a fixed order, and returning from a stage
 * reopens the grid and may animate the next stage opening.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main_Menu : MonoBehaviour {

	/// <summary>
	/// Ready is the value before the fade-in ends; only Standby lets the guarded handlers run, and
	/// wait blocks them while an animation or transition is in progress.
	/// </summary>
	public enum Process {Ready = 0,Standby = 1,wait = 2}

	/// <summary>
	/// Starts as Ready, the enum's zero value, so every guarded handler ignores input until InScene
	/// sets Standby about 0.3 s after load.
	/// </summary>
	private Process MyProcess;
	public GameObject CourseBG;
	public GameObject black;
	public GameObject Arrow_Right;
	public GameObject Arrow_Left;
	public Animator MainCat;
	public GameObject selectStageView;
	public RectTransform downBtns;
	public RectTransform upBtns;
	/// <summary>
	/// Destination code read by ExitScene's switch; TapDownButton passes its argument through,
	/// while tapStartGame sets 6 for a single stage or 11 for a page challenge.
	/// </summary>
	private int WhichButtonTap;
	public Text dayWordTextEng;
	public Text dayWordTextChi;
	/// <summary>
	/// Pointer or first-touch x where the current swipe began; ControlMapScroll compares it with
	/// the release position.
	/// </summary>
	private Vector2 PositionStart;
	public MessageBox messageBox;
	/// <summary>
	/// Stage-button backgrounds in three blocks of eight, one block per mode: index Chapter,
	/// Chapter+8 or Chapter+16 is the opened look, and 7, 15 or 23 is the temporary look used
	/// before the opening flash.
	/// </summary>
	public Sprite[] stageButtons;
	public GameObject OpenShineing;
	public GameObject LockGept3;
	public GameObject LockGept4;
	public GameObject LockToeic;
	public GameObject LockToefl;
	public GameObject LockDixson;
	public GameObject HouseGept3;
	public GameObject HouseGept4;
	public GameObject HouseToeic;
	public Image ToeicL;
	public Image ToeicR;
	public GameObject HouseToefl;
	public GameObject HouseDixson;
	public GameObject ModeBut1;
	public GameObject ModeBut2;
	public GameObject Block;
	public GameObject ModeArrow;
	public GameObject Money;
	public GameObject Gift;
	public GameObject MoneyItem;
	public GameObject CatTalkBuble;
	public Text CatTalkText;
	public GameObject YesNoView;
	public GameObject YesNoFBView;
	public GameObject startMenu;
	public Text MenuStage;
	public UINumber MenuScore;
	public GameObject StarView;
	public GameObject MenuStar1;
	public GameObject MenuStar2;
	public GameObject MenuStar3;
	public AudioSource Player_BG;
	public AudioSource Player_SE;
	public AudioSource Player_DayWord;
	public AudioClip tapOK;
	public AudioClip SE_GO;
	public AudioClip StartGame;
	public AudioClip WindowPopUp;
	public AudioClip WindowClose;
	public AudioClip WindowClose2;
	public AudioClip DayWord;
	public AudioClip flip;
	public AudioClip openStage;
	public AudioClip SE_meow1;
	public AudioClip SE_meowTalk;
	public AudioClip SE_Jump;
	public AudioClip SE_CostMoney;
	public GameObject settingView;
	public GameObject Check_LMAP;
	public GameObject ModeBut4;
	public RectTransform StageBtnContent;
	public GameObject StageBtnPrefab;
	public Image CatHead;
	public Image PlayerHeadHint;
	public Text SettingText1;
	public Text SettingText2;
	public Text SettingText3;
	public Text SettingText4;
	public Text SettingText5;
	public Text SettingText6;
	public Text SettingText7;
	public Text SettingText8;
	public Text DownBtn1;
	public Text DownBtn2;
	public Text DownBtn3;
	public Text DownBtn4;
	public Text DownBtn5;
	public Image ChapNameCN0;
	public Image ChapNameCN1;
	public Image ChapNameCN2;
	public Image ChapNameCN3;
	public Image ChapNameCN4;
	public Image ChapNameCN5;
	public Image ChapNameCN6;
	public Text StartMenuText;

	private bool IfCreateStageBtn = false;
	private bool IfCreateFaceBtn = false;
	/// <summary>
	/// Chapter-name images loaded in Start; LanguageSet uses indices 0–6 for TW and 7–13 for CN, so
	/// it needs at least 14 sprites and must run after the load.
	/// </summary>
	private Sprite[] AllSprites;
	/// <summary>
	/// Makes CreationStageBtnList run once per scene, whether the grid is first opened from
	/// ShowStage or from openStageAction.
	/// </summary>
	private bool IfCreateSBtn = false;
	public Text FinishNum0;
	public Text FinishNum1;
	public Text FinishNum2;
	public Text FinishNum3;
	public Text FinishNum4;
	public Text FinishNum5;
	public Text FinishNum6;
	public GameObject TeachView;
	public Text Word1;
	public Text Word2;
	public Text Word3;
	public Text Word4;
	public Text Word5;
	public Text Word6;
	public Text Word7;
	public Text Word8;
	public Text Word9;
	public Text Word10;
	public Text Describe1;
	public Text Describe2;
	public Text Describe3;
	public Text Describe4;
	public Text Describe5;
	public Text Describe6;
	public Text Describe7;
	public Text Describe8;
	public Text Describe9;
	public Text Describe10;
	private AudioClip TeachWord;
	public AudioSource TeachVoice;
	public GameObject WordDarkBG;
	public GameObject LockGept2;
	public GameObject HouseGept2;
	/// <summary>
	/// Reused by showTeachView; TeachLoad fills EnglishList and DescriptionList, and the first ten
	/// entries of each are shown.
	/// </summary>
	private VocabularyData QuestionData = new VocabularyData();
	public GameObject ChanllengeButton;
	public GameObject ChanImageTW;
	public GameObject ChanImageCN;
	public Image FaceIconImage;
	public GameObject ExitAPPYesNOView;
	public GameObject YesNoGoTostoreView;

	public Button PageBtnL;
	public Button PageBtnR;
	public Text PageText;
	/// <summary>
	/// Current stage-grid page, 1 to 5; an absolute stage is the button's slot plus (PAGE - 1) *
	/// 20, so slot 5 on page 3 is stage 45.
	/// </summary>
	private int PAGE = 1;
	public Image NewBG1;
	public Image NewBG2;
	/// <summary>
	/// True while the map itself is the active view; Update reads swipes and the back key only when
	/// it is set, so overlays clear it on open and restore it on close.
	/// </summary>
	private bool ifInMap = true;

	public Text ModeName;
	public GameObject BtnStore;
	public GameObject NewDayMissionView;
	public GameObject StopRecycleView;
	public GameObject SelectBookKindView;
	public Text BookDesWord1;
	public Text BookDesWord2;
	public Text MyBookText;
	public GameObject BtnSN;
	public GameObject BtnTeach;
	public GameObject PageHint;
	public GameObject BtnMission;
	/// <summary>
	/// Indexed by a page's star count 0–3 in CheckIfShowPageStage, so it needs four entries.
	/// </summary>
	public Sprite[] StarSprite;
	public GameObject BtnPageStage;
	public Image PageStageStar;
	public Text PageBtnText;

	public GameObject NewVerHint;
	public GameObject NewVerHintContent;

	public RectTransform ALLUI;
	public RectTransform Cat;
	public RectTransform SelectModeAll;
	public RectTransform SelectStageAll;
	/// <summary>
	/// The 20 reusable stage buttons in grid order, index 0 top-left to 19 bottom-right; changing
	/// page relabels and refills them instead of creating new ones.
	/// </summary>
	public List<UI_StageBtn> StageBtns = new List<UI_StageBtn>();
	public GameObject teachcat;

	/// <summary>
	/// Order matters: MapPostion is copied into Chapter before checkArrow and CheckIfLockChapter
	/// read it, sprites load before LanguageSet indexes them, and openStageAction may switch
	/// straight to the stage grid when returning from a game.
	/// </summary>
	void Start () {
		Application.targetFrameRate = 60;
		// Fades the camera in and only then sets Standby; until that point MyProcess stays Ready
		// and taps are ignored.
		StartCoroutine (InScene());
		UIInitialize();
		AudioPlayerSet();
		// The store button is hidden in the Pro build or once the EnterSN flag is 1.
		if(GameData.IsPro || PlayerPrefs.GetInt("EnterSN",0)==1){
			BtnStore.SetActive(false);
		}
		Money.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Money",0);
		DayWordChange();
		AllSprites = Resources.LoadAll<Sprite>("LoadImage/ChapName");
		// Chapter houses are 685 units apart: MapPostion 1 puts the row at x = -407, MapPostion 3
		// at -407 - 2*685 = -1777, and MapPostion 0 at 278.
		CourseBG.transform.position = new Vector3(-407-((GameData.MapPostion-1)*685),55,0);
		GameData.Chapter = GameData.MapPostion;
		checkArrow();
		CheckIfLockChapter();
		// Started by name so the later StopCoroutine("CatTalkChange") calls can cancel it; Unity's
		// string overload stops only coroutines started with a string.
		StartCoroutine("CatTalkChange");
		openStageAction();
		FaceIconImage.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_"+GameData.UserFaceNum);
		NewBG1.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG"+ GameData.MapPostion);
		CheckIfShowReward();
		LanguageSet();
		CheckIfShowDayMission();
		// Star totals per chapter summed over the three modes, turned into completion percentages
		// below.
		float a = CountAllScore.AllStarChap0_M1 + CountAllScore.AllStarChap0_M2 + CountAllScore.AllStarChap0_M3;
		float b = CountAllScore.AllStarChap1_M1 + CountAllScore.AllStarChap1_M2 + CountAllScore.AllStarChap1_M3;
		float c = CountAllScore.AllStarChap2_M1 + CountAllScore.AllStarChap2_M2 + CountAllScore.AllStarChap2_M3;
		float d = CountAllScore.AllStarChap3_M1 + CountAllScore.AllStarChap3_M2 + CountAllScore.AllStarChap3_M3;
		float e = CountAllScore.AllStarChap4_M1 + CountAllScore.AllStarChap4_M2 + CountAllScore.AllStarChap4_M3;
		float f = CountAllScore.AllStarChap5_M1 + CountAllScore.AllStarChap5_M2 + CountAllScore.AllStarChap5_M3;
		float g = CountAllScore.AllStarChap6_M1 + CountAllScore.AllStarChap6_M2 + CountAllScore.AllStarChap6_M3;
		// Chapter 0 divides by 630 (21 × 30) and the others by 900; 315 stars in chapter 0 gives
		// 315 / 630 * 100 = 50.0%, and 450 in chapter 1 gives 50.0% as well.
		FinishNum0.text = ""+ (a / (21f*30f) * 100f).ToString("0.0") + "%";///21*30
		FinishNum1.text = ""+ (b / 900f * 100f).ToString("0.0") + "%";
		FinishNum2.text = ""+ (c / 900f * 100f).ToString("0.0") + "%";
		FinishNum3.text = ""+ (d / 900f * 100f).ToString("0.0") + "%";
		FinishNum4.text = ""+ (e / 900f * 100f).ToString("0.0") + "%";
		FinishNum5.text = ""+ (f / 900f * 100f).ToString("0.0") + "%";
		FinishNum6.text = ""+ (g / 900f * 100f).ToString("0.0") + "%";
		// Clears any page-challenge flag left from the last visit so a plain stage start is
		// assumed.
		GameData.IsPageGame = false;

		// One-time grant: FirstOpenReward is set and saved right after adding 1,000,000 coins, so
		// later launches skip this block.
		if(GameData.IsPro && PlayerPrefs.GetInt("FirstOpenReward", 0) == 0){
			if(GameData.UserLanguage=="CN"){
				messageBox.ShowRewardBox("获得Pro版奖励1000000！");
			}
			else{
				messageBox.ShowRewardBox("獲得Pro版獎勵1000000！");
			}
			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+1000000);
			SetMoney();
			Player_SE.PlayOneShot(SE_CostMoney);
			PlayerPrefs.SetInt("FirstOpenReward",1);
			PlayerPrefs.Save();
		}
		// Shows the version hint until CloseNewVerHintView stores Ver45Hint = 1; the content
		// scales up to full size with an overshooting ease.
		if(PlayerPrefs.GetInt("Ver45Hint",0) ==0){
			NewVerHint.SetActive(true);
			iTween.ScaleTo(NewVerHintContent, iTween.Hash("scale",new Vector3(1,1,1),"easeType","easeOutBack","time",0.5f));
		}
	}

	/// <summary>
	/// Hides the version hint and records that it was seen, so Start stops showing it.
	/// </summary>
	public void CloseNewVerHintView(){
		NewVerHint.SetActive(false);
		PlayerPrefs.SetInt("Ver45Hint",1);
	}

	/// <summary>
	/// Swipes are read only on the map and in Standby; the back-key check runs every frame but is
	/// itself gated on ifInMap.
	/// </summary>
	void Update(){
		if(ifInMap == true && MyProcess == Process.Standby){
			ControlMapScroll();
		}
		DetectAndroidExit();
	}

	/// <summary>
	/// The device back button arrives as KeyCode.Escape and opens the same quit prompt as
	/// TapQuitApp.
	/// </summary>
	void DetectAndroidExit(){
		if(ifInMap == true && Input.GetKeyDown(KeyCode.Escape)){
			TapQuitApp();
		}
	}

	/// <summary>
	/// Enters wait so nothing else reacts while the quit prompt is up; TapAndroidExitAnswer is the
	/// way back to Standby.
	/// </summary>
	public void TapQuitApp(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Jump"));
			if(GameData.UserLanguage == "CN"){
				messageBox.ShowBox_NotClose("是否关闭游戏？");
			}else{
				messageBox.ShowBox_NotClose("是否關閉遊戲？");
			}
			ExitAPPYesNOView.SetActive(true);
		}
	}

	/// <summary>
	/// Yes stops all coroutines and quits; No closes the prompt and returns to Standby 0.2 s later
	/// through setToStandby.
	/// </summary>
	public void TapAndroidExitAnswer(bool Answer){
		if(Answer){
			StopAllCoroutines();
			Application.Quit();
		}else{
			ExitAPPYesNOView.SetActive(false);
			messageBox.CloseBox();
			StartCoroutine(setToStandby());
		}
	}

	/// <summary>
	/// Layout for tall screens where GameData.UserScreenRatio exceeds 1.84: shrinks the UI to 85%,
	/// moves both button bars and hides the teaching cat. MainBtnsIn, MainBtnsOut and PageAni use
	/// the same threshold so their targets match these positions.
	/// </summary>
	private void UIInitialize(){
		if(GameData.UserScreenRatio > 1.84f){
			ALLUI.localScale = new Vector2(0.85f,0.85f);
			upBtns.localPosition = new Vector2(0,70);
			downBtns.localPosition = new Vector2(0,-36);
			downBtns.localScale = new Vector2(1.1f,1.1f);
			MoneyItem.transform.localPosition = new Vector2(75,-442);
			Cat.localPosition = new Vector2(-205,-276);
			SelectModeAll.transform.localScale =  new Vector2(0.85f,0.85f);
			SelectStageAll.transform.localScale =  new Vector2(0.85f,0.85f);
			startMenu.transform.localScale = new Vector2(0.95f,0.95f);
			TeachView.transform.localScale = new Vector2(0.85f,0.85f);
			teachcat.SetActive(false);

			ChanllengeButton.transform.localPosition = new Vector2(-216,380);
			BtnMission.transform.localPosition = new Vector2(216,380);
			BtnPageStage.transform.localPosition = new Vector2(180,488);
			Debug.Log("長比例螢幕適配!");
		}
	}

	/// <summary>
	/// Stops the cat's chatter, disables swiping, shows the settings panel and slides the bars out;
	/// it goes back to Standby at once because the panel's own buttons also check Standby.
	/// </summary>
	public void openSetting(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			StopCoroutine("CatTalkChange");
			ifInMap = false;
			Player_SE.PlayOneShot(WindowPopUp);
			black.SetActive(true);
			settingView.SetActive(true);
			// The serial-number button is hidden when NewReview is 1 or in the Pro build.
			if(PlayerPrefs.GetInt("NewReview",0)==1){
				BtnSN.SetActive(false);
			}
			if(GameData.IsPro){
				BtnSN.SetActive(false);
			}
			MainBtnsOut();
			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// Check1 to Check3 toggle a 0/1 flag (1, on, when unset), relabel the button in the current
	/// language, and call AudioPlayerSet to apply the new volumes.
	/// </summary>
	private void Check1(){
		if(PlayerPrefs.GetInt("setting_BG", 1) == 0){
			PlayerPrefs.SetInt("setting_BG", 1);
			// Rewinds the background track when music is switched back on, so it restarts from the
			// beginning.
			Player_BG.time = 0;
			if(GameData.UserLanguage == "CN"){
				SettingText1.text = "音乐：开";
			}else{
				SettingText1.text = "音樂：開";
			}
		}else{
			PlayerPrefs.SetInt("setting_BG", 0);
			if(GameData.UserLanguage == "CN"){
				SettingText1.text = "音乐：关";
			}else{
				SettingText1.text = "音樂：關";
			}
		}
		AudioPlayerSet();
	}
	private void Check2(){
		if(PlayerPrefs.GetInt ("setting_SE", 1) == 0){
			PlayerPrefs.SetInt ("setting_SE", 1);
			if(GameData.UserLanguage == "CN"){
				SettingText2.text = "音效：开";
			}else{
				SettingText2.text = "音效：開";
			}
		}else{
			PlayerPrefs.SetInt ("setting_SE", 0);
			if(GameData.UserLanguage == "CN"){
				SettingText2.text = "音效：关";
			}else{
				SettingText2.text = "音效：關";
			}
		}
		AudioPlayerSet();
	}
	private void Check3(){
		if(PlayerPrefs.GetInt ("setting_OS", 1) == 0){
			PlayerPrefs.SetInt ("setting_OS", 1);
			if(GameData.UserLanguage == "CN"){
				SettingText3.text = "发音：开";
			}else{
				SettingText3.text = "發音：開";
			}
		}else{
			PlayerPrefs.SetInt ("setting_OS", 0);
			if(GameData.UserLanguage == "CN"){
				SettingText3.text = "发音：关";
			}else{
				SettingText3.text = "發音：關";
			}
		}
		AudioPlayerSet();
	}
	/// <summary>
	/// Toggles between TW, the default when unset, and CN, updates the shared
	/// GameData.UserLanguage, then relabels the whole screen through LanguageSet.
	/// </summary>
	private void Check4(){
		if(PlayerPrefs.GetString("Language","TW") == "CN"){
			PlayerPrefs.SetString("Language","TW");
			GameData.UserLanguage = "TW";
			SettingText4.text = "語言：繁中";
		}else{
			PlayerPrefs.SetString("Language","CN");
			GameData.UserLanguage = "CN";
			SettingText4.text = "语言：简中";
		}
		LanguageSet();
	}

	/// <summary>
	/// Opens the store listing for the current platform and build; any platform other than iPhone
	/// gets the Android listing.
	/// </summary>
	public void GoTOReview(){
		switch (Application.platform){
		case RuntimePlatform.IPhonePlayer:
			if(GameData.IsPro){
				Application.OpenURL("https://itunes.apple.com/app/idYOUR_APP_STORE_ID_PRO");
			}else{
				Application.OpenURL("https://itunes.apple.com/app/idYOUR_APP_STORE_ID");
			}
			break;
		case RuntimePlatform.Android:
			if(GameData.IsPro){
				Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID_PRO");
			}else{
				Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID");
			}
			break;
		default:
			if(GameData.IsPro){
				Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID_PRO");
			}else{
				Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID");
			}
			break;
		}
	}
	/// <summary>
	/// The external-link handlers open only in Standby, so a link cannot open in the middle of a
	/// transition.
	/// </summary>
	public void GoToQA(){
		if(MyProcess == Process.Standby){
			Application.OpenURL("http://vocab-help.example/home/q-a");
		}
	}
	public void openFaceBookPage(){
		if(MyProcess == Process.Standby){
			Application.OpenURL("https://www.facebook.com/ExampleVocabPage/");
		}
	}
	public void OpenOffcialWeb(){
		if(MyProcess == Process.Standby){
			Application.OpenURL("https://www.52pojie.cn");
		}
	}
	public void OpenIG(){
		if(MyProcess == Process.Standby){
			Application.OpenURL("https://www.instagram.com/examplevocabpage/");
		}
	}
	/// <summary>
	/// Plays a confirmation sound, then dispatches 1–4 to the matching toggle; other numbers only
	/// play the sound. The wait/Standby bracket blocks reentry during the call.
	/// </summary>
	public void TapSettingButton(int BtnNum){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Go"));
			switch(BtnNum){
			case 1:	Check1(); break;
			case 2:	Check2(); break;
			case 3:	Check3(); break;
			case 4:	Check4(); break;
			}
			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// Restarts the chatter, hides settings and slides the bars back; YESNOsetTStandBy restores
	/// ifInMap so swiping works again, and setToStandby also returns to Standby.
	/// </summary>
	public void closeSetting(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			StopCoroutine("CatTalkChange");
			StartCoroutine("CatTalkChange");
			StartCoroutine("YESNOsetTStandBy");
			Player_SE.PlayOneShot(WindowClose);
			black.SetActive(false);
			settingView.SetActive(false);
			iTween.MoveTo(downBtns.gameObject,iTween.Hash("position",new Vector3(0,0,0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.3f,"islocal",true));
			iTween.MoveTo(upBtns.gameObject,iTween.Hash("position",new Vector3(0,0,0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.3f,"islocal",true));
			MainBtnsIn();
			StartCoroutine(setToStandby());
		}
	}

	/// <summary>
	/// Restores the defaults, with music, effects and voice on and TW as the language, then
	/// reapplies volumes and labels; nothing is saved explicitly here.
	/// </summary>
	public void ResetSetting(){
		if(MyProcess == Process.Standby){
			PlayerPrefs.SetInt("setting_BG", 1);
			PlayerPrefs.SetInt ("setting_SE", 1);
			PlayerPrefs.SetInt ("setting_OS", 1);
			PlayerPrefs.SetString ("Language", "TW");
			GameData.UserLanguage = "TW";
			AudioPlayerSet();
			LanguageSet();
		}
	}

	/// <summary>
	/// Loads the voice clip from Resources whose name is the English word on screen and plays it.
	/// </summary>
	public void tapDayWord(){
		if(MyProcess == Process.Standby){
			DayWord = (AudioClip)Resources.Load("Sound/Voice/" + dayWordTextEng.text);
			Player_DayWord.PlayOneShot(DayWord);
		}
	}

	public void DayWordChange(){
		if(TimeData.CompareDayWordTime()){
			int GenChapter = UnityEngine.Random.Range(1,4);
			int GenLevel = UnityEngine.Random.Range(1,5);
			int GenNumber = UnityEngine.Random.Range(0,199);
			// The file name is chapter{chapter}-{level}; chapter 2 and level 4 load
			// VocabularyData/chapter2-4.
			TextAsset txt =(TextAsset)Resources.Load("VocabularyData/chapter"+GenChapter+"-"+GenLevel,typeof(TextAsset));
			string RawText = txt.text;
			string[] LineAll = RawText.Split ('\n');		
			// Lines are tab-separated: column 0 is the English word, column 2 the TW meaning and
			// column 4 the CN meaning, so each line needs at least five columns.
			string[] RawDay = LineAll[GenNumber].Split('\t');			
			// Both meanings are stored so LanguageSet can show the other one after a language
			// switch without reloading the file.
			PlayerPrefs.SetString("DayWordBackUpEng",RawDay[0]);
			PlayerPrefs.SetString("DayWordBackUpChiTW",RawDay[2]);
			PlayerPrefs.SetString("DayWordBackUpChiCN",RawDay[4]);
			dayWordTextEng.text = RawDay[0];
			if(GameData.UserLanguage == "CN"){
				dayWordTextChi.text = RawDay[4];
				print("CN");
			}else{
				dayWordTextChi.text = RawDay[2];
				print("TW");
			}
		}else{
			dayWordTextEng.text = PlayerPrefs.GetString("DayWordBackUpEng");
			if(GameData.UserLanguage == "CN"){
				dayWordTextChi.text = PlayerPrefs.GetString("DayWordBackUpChiCN");
			}else{
				dayWordTextChi.text = PlayerPrefs.GetString("DayWordBackUpChiTW");
			}
		}
	}
	/// <summary>
	/// Rechecks the day change whenever the app regains focus, so the daily missions can reset
	/// without leaving this scene.
	/// </summary>
	void OnApplicationFocus(bool hasFocus) {
		if (hasFocus) {
			CheckIfShowDayMission();
		}
	}

	/// <summary>
	/// When TimeData reports a new day, clears the daily mission keys; per the comment on the first
	/// key, 0 means not started and 1 started.
	/// </summary>
	void CheckIfShowDayMission(){
		if(TimeData.CompareIfChangeDay()){
			Debug.Log("有換日期!");
			PlayerPrefs.SetInt("NewMissionNum1",0);//0=尚未開始 1=已開始
			PlayerPrefs.SetInt("MissionClear1",0);
			PlayerPrefs.SetInt("MissionClear2",0);
			PlayerPrefs.SetInt("MissionClear3",0);
			PlayerPrefs.SetInt("MissionClear4",0);
		}else{
			Debug.Log("沒換日期!");
		}
	}

	/// <summary>
	/// Bottom-bar navigation: records the destination code for ExitScene, stops swiping and
	/// chatter, then fades out and loads the scene.
	/// </summary>
	public void TapDownButton(int BtnNum){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			WhichButtonTap = BtnNum;
			ifInMap = false;
			StopCoroutine("CatTalkChange");
			Player_SE.PlayOneShot(tapOK);
			StartCoroutine(ExitScene());
		}
	}


	/// <summary>
	/// Moves one chapter right, up to MapPostion 6. The target x uses the old MapPostion before the
	/// increment; from 2 it is -407 - 2*685 = -1777, the resting place for MapPostion 3.
	/// </summary>
	public void tapCourseToRight(){
		if(GameData.MapPostion < 6 && MyProcess == Process.Standby){
			MyProcess = Process.wait;
			CatMove();
			iTween.MoveTo(CourseBG.gameObject,iTween.Hash("position",new Vector3(-407-(GameData.MapPostion*685) ,55, 0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.4f,"islocal",true));
			// Chapter and MapPostion change together so checkArrow and the stage data see the
			// newly centred chapter.
			GameData.Chapter++;
			GameData.MapPostion++;
			checkArrow();
			// Cross-fades the background to the new MapPostion; started by name so ExitScene can
			// stop it.
			StartCoroutine("ChangeBGAni");
		}
	}
	/// <summary>
	/// Moves one chapter left, down to 0. 278 - (MapPostion - 1) * 685 equals -407 - (MapPostion -
	/// 2) * 685, the resting place for the new position; from 2 it targets -407.
	/// </summary>
	public void tapCourseToLeft(){
		if(GameData.MapPostion > 0 && MyProcess == Process.Standby){
			MyProcess = Process.wait;
			CatMove();
			iTween.MoveTo(CourseBG.gameObject,iTween.Hash("position",new Vector3(278-((GameData.MapPostion-1)*685),55, 0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.4f,"islocal",true));
			GameData.Chapter--;
			GameData.MapPostion--;
			checkArrow();
			StartCoroutine("ChangeBGAni");
		}
	}

	/// <summary>
	/// Restarts the chatter timer and plays the run animation; CatWalkToStop ends the walk and
	/// returns to Standby.
	/// </summary>
	private void CatMove(){
		StopCoroutine("CatTalkChange");
		StartCoroutine("CatTalkChange");
		Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/Walk"));
		MainCat.Play("Maincat_Run");
		StartCoroutine(CatWalkToStop());
	}

	/// <summary>
	/// Handles a tap on a locked house. Chapters 0 and 2 offer a coin purchase through YesNoView
	/// and TapYES; chapters 3 to 6 offer the store through YesNoGoTostoreView. Each prompt's Yes/No
	/// handler is what restores Standby.
	/// </summary>
	public void StageLockMessage(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			Player_SE.PlayOneShot(SE_Jump);
			ifInMap = false;
			switch(GameData.Chapter)//解鎖章節
			{
			case 0:
				// The prices shown match TapYES: 10000 coins for chapter 0 and 5000 for chapter 2.
				if(PlayerPrefs.GetInt("buyDixson",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("使用10000猫金币解锁？");
					}else{
						messageBox.ShowBox_NotClose("使用10000貓金幣解鎖？");
					}
				}
				YesNoView.SetActive(true);
				break;
			case 2:
				if(PlayerPrefs.GetInt("buyGEPT2",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("使用5000猫金币解锁？");
					}else{
						messageBox.ShowBox_NotClose("使用5000貓金幣解鎖？");
					}
				}
				YesNoView.SetActive(true);
				break;
			case 3:
				if(PlayerPrefs.GetInt("buyGEPT3",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("《尚未解锁》\n(本单词屋含1000个新单词)\n是否前往商店?");
					}else{
						messageBox.ShowBox_NotClose("《尚未解鎖》\n(本單字屋含1000個新單字)\n是否前往商店?");
					}
					YesNoGoTostoreView.SetActive(true);
				}
				break;
			case 4:
				if(PlayerPrefs.GetInt("buyGEPT4",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("《尚未解锁》\n(本单词屋含1000个新单词)\n是否前往商店?");
					}else{
						messageBox.ShowBox_NotClose("《尚未解鎖》\n(本單字屋含1000個新單字)\n是否前往商店?");
					}
					YesNoGoTostoreView.SetActive(true);
				}
				break;
			case 5:
				if(PlayerPrefs.GetInt("buyTOEIC",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("《尚未解锁》\n(本单词屋含1000个新单词)\n是否前往商店?");
					}else{
						messageBox.ShowBox_NotClose("《尚未解鎖》\n(本單字屋含1000個新單字)\n是否前往商店?");
					}
					YesNoGoTostoreView.SetActive(true);
				}
				break;
			case 6:
				if(PlayerPrefs.GetInt("buyTOEFL",0) == 0){
					if(GameData.UserLanguage == "CN"){
						messageBox.ShowBox_NotClose("《尚未解锁》\n(本单词屋含1000个新单词)\n是否前往商店?");
					}else{
						messageBox.ShowBox_NotClose("《尚未解鎖》\n(本單字屋含1000個新單字)\n是否前往商店?");
					}
					YesNoGoTostoreView.SetActive(true);
				}
				break;
			}
		}
	}
	/// <summary>
	/// Alpha 0 hides an arrow at the ends (left at chapter 0, right at 6), and alpha 1 shows it
	/// again at chapters 1 and 5. Middle chapters leave both unchanged, which works because each
	/// move changes the chapter by one.
	/// </summary>
	private void checkArrow(){
		if(GameData.Chapter == 0){
			Arrow_Left.GetComponent<Image>().color = new Color(1,1,1,0);
		}
		if(GameData.Chapter == 5){
			Arrow_Right.GetComponent<Image>().color = new Color(1,1,1,1);
		}
		if(GameData.Chapter == 1){
			Arrow_Left.GetComponent<Image>().color = new Color(1,1,1,1);
		}
		if(GameData.Chapter == 6){
			Arrow_Right.GetComponent<Image>().color = new Color(1,1,1,0);
		}
	}
	/// <summary>
	/// Lasts 0.4 s to match the map tween, plays the turn animation, then releases input 0.1 s
	/// later. It also resets GameData.GameMode to 1, so a chapter change puts the stage grid back
	/// on mode 1.
	/// </summary>
	IEnumerator CatWalkToStop() {
		GameData.GameMode = 1;
		yield return new WaitForSeconds(0.4f);
		MainCat.StopPlayback();
		MainCat.Play("Maincat_Turn");
		yield return new WaitForSeconds(0.1f);
		MyProcess = Process.Standby;
	}

	/// <summary>
	/// A drag moves the view the opposite way: dragging right shows the chapter to the left. Mouse
	/// drags need more than 80 pixels; touches need more than a tenth of the screen width, e.g. 108
	/// pixels on a 1080-wide screen (integer division).
	/// </summary>
	void ControlMapScroll(){
		switch (Application.platform){
		// The default branch reads the mouse, as in the editor and on desktop; only Android and
		// iPhone read touches.
		default:
			//滑鼠事件
			if(Input.GetMouseButtonDown(0))
				PositionStart = Input.mousePosition;
			else if(Input.GetMouseButtonUp(0))
			{
				if(Input.mousePosition.x - PositionStart.x > 80)//面板在右移動
				{
					tapCourseToLeft();
				}
				if(Input.mousePosition.x -PositionStart.x < -80)//面板在左移動
				{
					tapCourseToRight();
				}
			}
			break;
		case RuntimePlatform.Android:
		case RuntimePlatform.IPhonePlayer:
			//觸控事件
			if(Input.touchCount > 0)
			{
				// Only the first touch counts; its start is stored at Began and compared at Ended.
				if(Input.touches[0].phase == TouchPhase.Began)
					PositionStart = Input.touches[0].position;
				else if(Input.touches[0].phase == TouchPhase.Ended)
				{
					if(Input.touches[0].position.x - PositionStart.x > (Screen.width / 10))//面板在右移動
					{
						tapCourseToLeft();
					}
					if(Input.touches[0].position.x -PositionStart.x < -(Screen.width / 10))//面板在左移動
					{
						tapCourseToRight();
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Builds the 5 × 4 grid. Button i goes to column (i-1)%5 and row (i-1)/5, so x runs -240 to
	/// 240 in steps of 120 and y is 100, -40, -180 or -320; button 7 lands at (-120, -40). Buttons
	/// start non-interactable, and only unlocked stages are passed to UpdateData later.
	/// </summary>
	private void CreationStageBtnList(){
		for(int i = 1; i <= 20; i++)
		{
			GameObject NewButton = (GameObject)Instantiate(StageBtnPrefab);
			NewButton.transform.SetParent(StageBtnContent, false);
			int PosX = (i - 1) % 5;
			int PosY = (i - 1) / 5;
			NewButton.transform.localPosition = new Vector3(-240 + (120 * PosX), 100 + (-140 * PosY), 0.0f);
			NewButton.GetComponent<UI_StageBtn>().StageNumber.SetNumber (i);
			NewButton.GetComponent<UI_StageBtn>().stage = i;
			// Each button reports its click through the OnStageBtn event with itself as the
			// argument, so one handler serves all 20.
			NewButton.GetComponent<UI_StageBtn>().OnStageBtn += OnStageBtn;
			NewButton.GetComponent<UI_StageBtn>().SButton.interactable = false;
			StageBtns.Add (NewButton.GetComponent<UI_StageBtn>());
		}
		IfCreateSBtn = true;
	}

	/// <summary>
	/// Turns the 1–20 slot into an absolute stage: slot 5 on page 3 becomes 5 + 2*20 = 45.
	/// MyProcess returns to Standby before openMenu because openMenu runs only in Standby.
	/// </summary>
	void OnStageBtn(UI_StageBtn StBtn){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			Player_SE.PlayOneShot(WindowClose2);
			GameData.Stage = StBtn.stage + ((PAGE - 1) * 20);
			MyProcess = Process.Standby;
			openMenu (StBtn.stage);
		}
	}

	/// <summary>
	/// Opens the stage grid from the map: hides map-only widgets, creates the buttons if needed,
	/// reparents the cat head into the grid so it shares the buttons' coordinates, and lets
	/// ModeBtnSet draw the page holding the last stage.
	/// </summary>
	public void ShowStage(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			MoneyItem.SetActive(false);
			ChanllengeButton.SetActive(false);
			BtnMission.SetActive(false);
			Player_SE.PlayOneShot(tapOK);
			StopCoroutine("CatTalkChange");
			OpenShineing.SetActive(false);
			ifInMap = false;//圖面是否移動控制
			MainBtnsOut();
			if(IfCreateSBtn == false){
				CreationStageBtnList();
			}
			CatHead.transform.SetParent(StageBtnContent, false);
			ModeBtnSet();
			selectStageView.SetActive(true);
			PlayerHeadHint.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_"+GameData.UserFaceNum);
			StartCoroutine(setToStandby());
		}
	}

	/// <summary>
	/// Slides the top and bottom bars to their visible positions, using the tall-screen offsets
	/// when the ratio exceeds 1.84.
	/// </summary>
	void MainBtnsIn(){
		if(GameData.UserScreenRatio > 1.84f){
			iTween.MoveTo(downBtns.gameObject,iTween.Hash("position",new Vector3(0 ,-36, 0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.3f,"islocal",true));
			iTween.MoveTo(upBtns.gameObject,iTween.Hash("position",new Vector3(0,70, 0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.3f,"islocal",true));			
		}else{
			iTween.MoveTo(downBtns.gameObject,iTween.Hash("position",new Vector3(0,0, 0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.3f,"islocal",true));
			iTween.MoveTo(upBtns.gameObject,iTween.Hash("position",new Vector3(0,0, 0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.3f,"islocal",true));
		}
	}

	/// <summary>
	/// Slides both bars off screen, further on tall screens, while an overlay or the stage grid is
	/// open.
	/// </summary>
	void MainBtnsOut(){
		if(GameData.UserScreenRatio > 1.84f){
			iTween.MoveTo(downBtns.gameObject,iTween.Hash("position",new Vector3(0 ,-250, 0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.3f,"islocal",true));
			iTween.MoveTo(upBtns.gameObject,iTween.Hash("position",new Vector3(0,293, 0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.3f,"islocal",true));
		}else{
			iTween.MoveTo(downBtns.gameObject,iTween.Hash("position",new Vector3(0,-200, 0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.3f,"islocal",true));
			iTween.MoveTo(upBtns.gameObject,iTween.Hash("position",new Vector3(0,200, 0),"easetype",iTween.EaseType.easeInOutSine,"time", 0.3f,"islocal",true));	
		}
	}

	/// <summary>
	/// Highlights the selected mode at full size and colour, dims the other two to 85% scale and
	/// 70% grey, moves the arrow to x -180, 0 or 180 and sets the mode title. Any mode other than 1
	/// or 2 is drawn as mode 4. It ends by redrawing the page that holds the last stage for this
	/// mode.
	/// </summary>
	void ModeBtnSet(){
		if(GameData.GameMode == 2){
			ModeBut1.transform.localScale = new Vector3(0.85f, 0.85f,0.85f);
			ModeBut4.transform.localScale = new Vector3(0.85f, 0.85f,0.85f);
			ModeBut2.transform.localScale = new Vector3(1, 1,1);
			ModeBut1.GetComponent<Image>().color = new Color(0.7f, 0.7f,0.7f,1);
			ModeBut4.GetComponent<Image>().color = new Color(0.7f, 0.7f,0.7f,1);
			ModeBut2.GetComponent<Image>().color = new Color(1, 1,1,1);
			ModeArrow.transform.localPosition = new Vector2(0,58);
			if(GameData.UserLanguage == "CN"){
				ModeName.text = "拼词玩法";
			}else{
				ModeName.text = "拼字玩法";
			}
		}else if(GameData.GameMode == 1){
			ModeBut1.transform.localScale = new Vector3(1, 1,1);
			ModeBut2.transform.localScale = new Vector3(0.85f, 0.85f,0.85f);
			ModeBut4.transform.localScale = new Vector3(0.85f, 0.85f,0.85f);
			ModeBut1.GetComponent<Image>().color = new Color(1, 1,1,1);
			ModeBut2.GetComponent<Image>().color = new Color(0.7f, 0.7f,0.7f,1);
			ModeBut4.GetComponent<Image>().color = new Color(0.7f, 0.7f,0.7f,1);
			ModeArrow.transform.localPosition = new Vector2(-180,58);
			if(GameData.UserLanguage == "CN"){
				ModeName.text = "问答玩法";
			}else{
				ModeName.text = "問答玩法";
			}
		}else{
			ModeBut1.transform.localScale = new Vector3(0.85f, 0.85f,0.85f);
			ModeBut2.transform.localScale = new Vector3(0.85f, 0.85f,0.85f);
			ModeBut4.transform.localScale = new Vector3(1, 1,1);
			ModeBut1.GetComponent<Image>().color = new Color(0.7f, 0.7f,0.7f,1);
			ModeBut2.GetComponent<Image>().color = new Color(0.7f, 0.7f,0.7f,1);
			ModeBut4.GetComponent<Image>().color = new Color(1, 1,1,1);
			ModeArrow.transform.localPosition = new Vector2(180,58);
			if(GameData.UserLanguage == "CN"){
				ModeName.text = "听力玩法";
			}else{
				ModeName.text = "聽力玩法";
			}
		}	
		moveStageToLastPage();
	}

	/// <summary>
	/// Puts the cat head above the current stage's button and shows it only when that stage is on
	/// the page on screen. The saved LastStage for this chapter and mode is used, unless
	/// UserFinalStage is set and PassStageOverPage is false.
	/// </summary>
	void SetCatHeadPOS(){
		CheckIfShowPageStage();
		int NewStageNum = PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);
		if(GameData.UserFinalStage !=0 && GameData.PassStageOverPage == false){
			NewStageNum = GameData.UserFinalStage;
		}
		// The slot is the stage modulo 20 minus one, with multiples of 20 going to slot 19: stage
		// 45 uses slot 4 and stage 40 uses slot 19.
		if(NewStageNum %20==0){
			CatHead.transform.localPosition = StageBtns[19].transform.localPosition + new Vector3(0f,40,0f);
		}else{
			CatHead.transform.localPosition = StageBtns[(NewStageNum % 20) - 1].transform.localPosition  + new Vector3(0f,40f,0f);
		}
		// Page of the stage: 1–20 is page 1, 21–40 page 2, 41–60 page 3, 61–80 page 4, above 80
		// page 5; for stage 45 the head shows only when PAGE is 3.
		if(NewStageNum > 80){
			if(PAGE == 5){
				CatHead.gameObject.SetActive(true);}
			else{
				CatHead.gameObject.SetActive(false);
			}
		}else if(NewStageNum > 60 && NewStageNum <= 80){
			if(PAGE == 4){
				CatHead.gameObject.SetActive(true);}
			else{
				CatHead.gameObject.SetActive(false);
			}
		}else if(NewStageNum > 40 && NewStageNum <= 60){
			if(PAGE == 3){
				CatHead.gameObject.SetActive(true);}
			else{
				CatHead.gameObject.SetActive(false);
			}
		}else if(NewStageNum > 20 && NewStageNum <= 40){
			if(PAGE == 2){
				CatHead.gameObject.SetActive(true);}
			else{
				CatHead.gameObject.SetActive(false);
			}
		}else if(NewStageNum <= 20){
			if(PAGE == 1){
				CatHead.gameObject.SetActive(true);}
			else{
				CatHead.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Returns from the grid to the map: restores widgets and bars, re-enables swiping, restarts
	/// the chatter and clears UserFinalStage so the next opening uses saved progress.
	/// </summary>
	public void closeSelectStage(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			MoneyItem.SetActive(true);
			ChanllengeButton.SetActive(true);
			BtnMission.SetActive(true);
			Player_SE.PlayOneShot(WindowClose);
			selectStageView.SetActive (false);
			MainBtnsIn();
			ifInMap = true;
			GameData.ifBackFromMapGame = false;
			StopCoroutine("CatTalkChange");
			StartCoroutine("CatTalkChange");
			GameData.UserFinalStage = 0;
			StartCoroutine(setToStandby());
		}
	}

	/// <summary>
	/// Picks the page from the last stage, the saved value or UserFinalStage when nonzero: 63 opens
	/// page 4 and 20 opens page 1. The UpdatePage call resets PAGE and all buttons.
	/// </summary>
	void moveStageToLastPage(){
		int NewStageNum = PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);
		if(GameData.UserFinalStage !=0){
			NewStageNum = GameData.UserFinalStage;
		}
		if(NewStageNum > 80){
			UpdatePage5();
		}else if(NewStageNum > 60){
			UpdatePage4();
		}else if(NewStageNum > 40){
			UpdatePage3();
		}else if(NewStageNum > 20){
			UpdatePage2();
		}else{
			UpdatePage1();			
		}
	}

	/// <summary>
	/// Mode buttons act only when the mode changes. UserFinalStage is cleared first so the page
	/// shown comes from the new mode's saved progress; PageAni pulses the grid.
	/// </summary>
	public void tapGameMode1(){
		if(MyProcess == Process.Standby && GameData.GameMode != 1){
			Player_SE.PlayOneShot(SE_GO);
			StartCoroutine("PageAni");
			GameData.UserFinalStage = 0;
			GameData.GameMode = 1;
			ModeBtnSet();
		}
	}

	public void tapGameMode2(){
		if(MyProcess == Process.Standby && GameData.GameMode != 2){
			Player_SE.PlayOneShot(SE_GO);
			StartCoroutine("PageAni");
			GameData.UserFinalStage = 0;
			GameData.GameMode = 2;
			ModeBtnSet();
		}
	}

	public void tapGameMode4(){
		if(MyProcess == Process.Standby && GameData.GameMode != 4){
			Player_SE.PlayOneShot(SE_GO);
			StartCoroutine("PageAni");
			GameData.UserFinalStage = 0;
			GameData.GameMode = 4;
			ModeBtnSet();
		}
	}

	/// <summary>
	/// Runs from Start after a stage launched from this grid, as set by ExitScene codes 6 and 11.
	/// Block and MyProcess hold input while the grid is rebuilt; then the opening animation plays
	/// if the stage was passed, otherwise the cat head is just placed.
	/// </summary>
	void openStageAction(){
		if(GameData.ifBackFromMapGame == true){//開啟關卡
			MyProcess = Process.wait;
			ifInMap = false;//圖面是否移動控制
			Block.SetActive(true);
			MoneyItem.SetActive(false);
			ChanllengeButton.SetActive(false);
			BtnMission.SetActive(false);
			StopCoroutine("CatTalkChange");
			PlayerHeadHint.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_"+GameData.UserFaceNum);
			//關卡選單產生
			if(IfCreateSBtn == false){
				CreationStageBtnList();	
			}
			// The flash and cat head are reparented into the grid so their local positions match
			// the button positions used below.
			OpenShineing.transform.SetParent(StageBtnContent,false);
			CatHead.transform.SetParent(StageBtnContent,false);
			ModeBtnSet();
			if(GameData.Chapter <= 6)//解鎖章節都可以開
			{
				MainBtnsOut();
				// Parks the head to the side until SetCatHeadPOS or the opening animation places
				// it.
				CatHead.transform.localPosition = new Vector3(-200,600,0);
				selectStageView.SetActive (true);
				bool IfTrue = GameData.ifPassStage;
				if(IfTrue == true){
					MyProcess = Process.wait;
					// Cleared before starting, so the animation plays once per pass.
					GameData.ifPassStage = false;
					StartCoroutine("IfOpenStageNextPage");
				}else{
					SetCatHeadPOS();
					Block.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Animates the newly opened stage; LastStage already names it, and ActionBtnNumber is its slot
	/// (stage 27 uses slot 6, stage 40 uses 19). The first stage of a page (21, 41, 61, 81) flips
	/// to that page and animates slot 0; any other stage animates its own slot and the head jumps
	/// there from the slot before.
	/// </summary>
	IEnumerator IfOpenStageNextPage() {
		int NewStageNum = PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);
		int ActionBtnNumber = 1;
		if(NewStageNum %20==0){
			ActionBtnNumber = 19;
		}else{
			ActionBtnNumber = NewStageNum % 20 - 1;
		}
		// Page-boundary case: after the page flip the head goes straight onto slot 0, since the
		// stage just passed sits on the previous page.
		if(NewStageNum == 21 || NewStageNum == 41 || NewStageNum == 61 || NewStageNum == 81){
			//前往下一頁
			switch(NewStageNum){
			case 21: UpdatePage2();break;
			case 41: UpdatePage3();break;
			case 61: UpdatePage4();break;
			case 81: UpdatePage5();break;
			}
			// The temporary sprite (7, 15 or 23 for mode 1, 2 or another mode) shows until the
			// flash swaps in the chapter's opened sprite.
			if(GameData.GameMode == 1){
				StageBtns[0].BG.sprite = stageButtons[7];
			}else if(GameData.GameMode == 2){
				StageBtns[0].BG.sprite = stageButtons[15];
			}else{
				StageBtns[0].BG.sprite = stageButtons[23];
			}
			CatHead.transform.localPosition = StageBtns[0].transform.localPosition  + new Vector3(0f,40,0f);
			OpenShineing.transform.localPosition = StageBtns[0].transform.localPosition;
			yield return new WaitForSeconds(0.6f);
			Player_SE.PlayOneShot(openStage);
			OpenShineing.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			if(GameData.GameMode == 1){
				// The opened sprite is Chapter plus 0, 8 or 16 by mode; chapter 3 in mode 2 uses
				// index 11.
				StageBtns[0].BG.sprite = stageButtons[GameData.Chapter];
			}else if(GameData.GameMode == 2){
				StageBtns[0].BG.sprite = stageButtons[GameData.Chapter +8];
			}else{
				StageBtns[0].BG.sprite = stageButtons[GameData.Chapter +16];
			}
			yield return new WaitForSeconds(0.5f);
			Block.SetActive(false);
			OpenShineing.SetActive(false);
			// Records that progress crossed a page, so SetCatHeadPOS uses the saved LastStage
			// rather than UserFinalStage.
			GameData.PassStageOverPage = true;
			SetCatHeadPOS();
			StartCoroutine(setToStandby());
		}else{
			if(GameData.GameMode == 1){
				StageBtns[ActionBtnNumber].BG.sprite = stageButtons[7];
			}else if(GameData.GameMode == 2){
				StageBtns[ActionBtnNumber].BG.sprite = stageButtons[15];
			}else{
				StageBtns[ActionBtnNumber].BG.sprite = stageButtons[23];
			}
			yield return new WaitForSeconds(0.1f);
			// The head starts one slot back, on the stage just passed, and jumps forward after the
			// flash.
			CatHead.transform.localPosition = StageBtns[ActionBtnNumber-1].transform.localPosition  + new Vector3(0f,40,0f);
			OpenShineing.transform.localPosition = StageBtns[ActionBtnNumber].transform.localPosition;
			yield return new WaitForSeconds(0.6f);
			Player_SE.PlayOneShot(openStage);
			OpenShineing.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			if(GameData.GameMode == 1){
				StageBtns[ActionBtnNumber].BG.sprite = stageButtons[GameData.Chapter];
			}else if(GameData.GameMode == 2){
				StageBtns[ActionBtnNumber].BG.sprite = stageButtons[GameData.Chapter +8];
			}else{
				StageBtns[ActionBtnNumber].BG.sprite = stageButtons[GameData.Chapter +16];
			}
			yield return new WaitForSeconds(0.9f);
			Player_SE.PlayOneShot(SE_Jump);
			CatHead.transform.localPosition = StageBtns[ActionBtnNumber].transform.localPosition  + new Vector3(0f,40,0f);
			// Keeps UserFinalStage in step with the stage just opened, which SetCatHeadPOS and
			// moveStageToLastPage read.
			GameData.UserFinalStage++;
			Block.SetActive(false);
			OpenShineing.SetActive(false);
			StartCoroutine(setToStandby());
		}
	}

	/// <summary>
	/// Quick pulse of the grid: grows 5% above its base scale and settles back; tall screens use
	/// base 0.85 to match UIInitialize.
	/// </summary>
	IEnumerator PageAni() {
		if(GameData.UserScreenRatio > 1.84f){
			iTween.ScaleTo(StageBtnContent.gameObject, new Vector2(0.9f,0.9f), 0.2f);
			yield return new WaitForSeconds(0.1f);
			iTween.ScaleTo(StageBtnContent.gameObject, new Vector2(0.85f,0.85f), 0.1f);
		}else{
			iTween.ScaleTo(StageBtnContent.gameObject, new Vector2(1.05f,1.05f), 0.2f);
			yield return new WaitForSeconds(0.1f);
			iTween.ScaleTo(StageBtnContent.gameObject, new Vector2(1f,1f), 0.1f);
		}
	}


	/// <summary>
	/// Next page; there is no case for page 5, so the last page stays. Each UpdatePage method
	/// starts setToStandby itself.
	/// </summary>
	public void TapPageBtnR(){
		if(MyProcess == Process.Standby){
			Player_SE.PlayOneShot(flip);
			StartCoroutine("PageAni");
			switch(PAGE){
			case 1:
				UpdatePage2();
				break;
			case 2:
				UpdatePage3();
				break;
			case 3:
				UpdatePage4();
				break;
			case 4:
				UpdatePage5();
				break;
			}
		}
	}
	/// <summary>
	/// Previous page; page 1 has no case, so nothing changes there.
	/// </summary>
	public void TapPageBtnL(){
		if(MyProcess == Process.Standby){
			Player_SE.PlayOneShot(flip);
			StartCoroutine("PageAni");
			switch(PAGE){
			case 2:
				UpdatePage1();
				break;
			case 3:
				UpdatePage2();
				break;
			case 4:
				UpdatePage3();
				break;
			case 5:
				UpdatePage4();
				break;
			}
		}
	}

	/// <summary>
	/// UpdatePage1–5 share one pattern: reset and renumber all 20 buttons for the page, pass only
	/// unlocked stages to UpdateData, record PAGE, place the cat head, then set the page buttons
	/// and label. LastStage 7 on page 1 fills slots 0–6.
	/// </summary>
	void UpdatePage1(){
		for(int i = 0; i < 20; i++){
			StageBtns[i].ResetBut();
			StageBtns[i].StageNumber.SetNumber(i+1);
		}
		int NewStageNum = PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);
		for(int i = 0; i < 20 && i < NewStageNum; i++)
		{
			StageBtns[i].UpdateData(GameData.Chapter, i + 1);
		}
		PAGE = 1;
		SetCatHeadPOS();
		// Shows the bottom ten buttons again, since UpdatePage4 hides them in chapter 0.
		for(int i = 10;i<20;i++){
			StageBtns[i].gameObject.SetActive(true);
		}
		PageBtnL.interactable = false;
		PageBtnR.interactable = true;
		// Chapter 0 has four pages and the other chapters five.
		if(GameData.Chapter == 0){
			PageText.text = "1/4";
		}else{
			PageText.text = "1/5";
		}
		StartCoroutine(setToStandby());
	}
	void UpdatePage2(){
		for(int i = 0; i < 20; i++){
			StageBtns[i].ResetBut();
			StageBtns[i].StageNumber.SetNumber(i+21);
		}
		int NewStageNum = PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);
		// Only stages below LastStage - 20 get data: LastStage 27 fills slots 0–6 (stages 21–27),
		// and LastStage 15 fills none.
		for(int i = 0; i < 20 && i < NewStageNum - 20; i++)
		{
			StageBtns[i].UpdateData(GameData.Chapter, i + 21);
		}
		PAGE = 2;
		SetCatHeadPOS();
		for(int i = 10;i<20;i++){
			StageBtns[i].gameObject.SetActive(true);
		}
		PageBtnL.interactable = true;
		PageBtnR.interactable = true;
		if(GameData.Chapter == 0){
			PageText.text = "2/4";
		}else{
			PageText.text = "2/5";
		}
		StartCoroutine(setToStandby());
	}
	void UpdatePage3(){
		for(int i = 0; i < 20; i++){
			StageBtns[i].ResetBut();
			StageBtns[i].StageNumber.SetNumber(i+41);
		}
		int NewStageNum = PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);
		for(int i = 0; i < 20 && i < NewStageNum - 40; i++)
		{
			StageBtns[i].UpdateData(GameData.Chapter, i + 41);
		}
		PAGE = 3;
		SetCatHeadPOS();
		for(int i = 10;i<20;i++){
			StageBtns[i].gameObject.SetActive(true);
		}
		PageBtnL.interactable = true;
		PageBtnR.interactable = true;
		if(GameData.Chapter == 0){
			PageText.text = "3/4";
		}else{
			PageText.text = "3/5";
		}
		StartCoroutine(setToStandby());
	}
	void UpdatePage4(){
		for(int i = 0; i < 20; i++){
			StageBtns[i].ResetBut();
			StageBtns[i].StageNumber.SetNumber(i+61);
		}
		int NewStageNum = PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);
		for(int i = 0; i < 20 && i < NewStageNum - 60; i++)
		{
			StageBtns[i].UpdateData(GameData.Chapter, i + 61);
		}
		PAGE = 4;
		SetCatHeadPOS();
		// In chapter 0 page 4 is the last page, and only its first ten buttons (stages 61–70) stay
		// visible.
		if(GameData.Chapter == 0){
			for(int i = 10;i<20;i++){
				StageBtns[i].gameObject.SetActive(false);
			}
		}else{
			for(int i = 10;i<20;i++){
				StageBtns[i].gameObject.SetActive(true);
			}
		}
		if(GameData.Chapter == 0){
			PageBtnL.interactable = true;
			PageBtnR.interactable = false;
			PageText.text = "4/4";
		}else{
			PageBtnL.interactable = true;
			PageBtnR.interactable = true;
			PageText.text = "4/5";
		}
		StartCoroutine(setToStandby());
	}
	/// <summary>
	/// Last page for chapters other than 0 (stages 81–100), so the right page button is disabled.
	/// </summary>
	void UpdatePage5(){
		for(int i = 0; i < 20; i++){
			StageBtns[i].ResetBut();
			StageBtns[i].StageNumber.SetNumber(i+81);
		}
		int NewStageNum = PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",1);
		for(int i = 0; i < 20 && i < NewStageNum - 80; i++)
		{
			StageBtns[i].UpdateData(GameData.Chapter, i + 81);
		}
		PAGE = 5;
		SetCatHeadPOS();
		for(int i = 10;i<20;i++){
			StageBtns[i].gameObject.SetActive(true);
		}
		PageBtnL.interactable = true;
		PageBtnR.interactable = false;
		PageText.text = "5/5";
		StartCoroutine(setToStandby());
	}

	/// <summary>
	/// Shows the start menu for one stage with its best score and stars, read from mode-specific
	/// keys; mode 2 scores above 1000 are shown as 1000. Stars are only switched on here, so
	/// closeMenu must switch them off before the next opening.
	/// </summary>
	public void openMenu(int menuStage){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			startMenu.SetActive(true);
			MenuStage.fontSize = 30;
			BtnTeach.SetActive(true);
			PageHint.SetActive(false);
			// The same absolute stage number as GameData.Stage set in OnStageBtn.
			MenuStage.text = ""+(menuStage + ((PAGE - 1) * 20));
			if(GameData.GameMode == 1)
			{
				MenuScore.SetNumber(PlayerPrefs.GetInt("Score_Ch" + GameData.Chapter + "_St" + GameData.Stage,0));
				// A stored count of 1, 2 or 3 turns on that many stars; 0 or any other value
				// leaves all off.
				switch(PlayerPrefs.GetInt("Star_Ch" + GameData.Chapter + "_St" + GameData.Stage,0))
				{
				case 0: break;
				case 1: MenuStar1.SetActive(true);break;
				case 2: MenuStar1.SetActive(true); MenuStar2.SetActive(true);break;
				case 3: MenuStar1.SetActive(true); MenuStar2.SetActive(true); MenuStar3.SetActive(true);break;
				}
			}
			else if(GameData.GameMode == 2){
				int tempscor = PlayerPrefs.GetInt("Score_Mode2Ch" + GameData.Chapter + "_St" + GameData.Stage,0);
				if(tempscor > 1000){
					tempscor = 1000;
				}
				MenuScore.SetNumber(tempscor);
				switch(PlayerPrefs.GetInt("Star_Mode2Ch" + GameData.Chapter + "_St" + GameData.Stage,0))
				{
				case 0: break;
				case 1: MenuStar1.SetActive(true);break;
				case 2: MenuStar1.SetActive(true); MenuStar2.SetActive(true);break;
				case 3: MenuStar1.SetActive(true); MenuStar2.SetActive(true); MenuStar3.SetActive(true);break;
				}
			}else{
				MenuScore.SetNumber(PlayerPrefs.GetInt("Score_Mode4Ch" + GameData.Chapter + "_St" + GameData.Stage,0));
				switch(PlayerPrefs.GetInt("Star_Mode4Ch" + GameData.Chapter + "_St" + GameData.Stage,0))
				{
				case 0: break;
				case 1: MenuStar1.SetActive(true);break;
				case 2: MenuStar1.SetActive(true); MenuStar2.SetActive(true);break;
				case 3: MenuStar1.SetActive(true); MenuStar2.SetActive(true); MenuStar3.SetActive(true);break;
				}
			}
			StartCoroutine(starAnimation());
		}
	}
	/// <summary>
	/// Reveals the stars 0.2 s after the menu appears and only then lets input continue.
	/// </summary>
	IEnumerator starAnimation(){
		yield return new WaitForSeconds(0.2f);
		StarView.SetActive(true);
		MyProcess = Process.Standby;
	}
	/// <summary>
	/// Clears the page-game flag and hides the menu and all three stars, so the next openMenu or
	/// openPageMenu starts from zero stars.
	/// </summary>
	public void closeMenu(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			GameData.IsPageGame = false;
			Player_SE.PlayOneShot(WindowClose);
			startMenu.SetActive (false);
			StarView.SetActive(false);
			MenuStar1.SetActive(false);
			MenuStar2.SetActive(false);
			MenuStar3.SetActive(false);
			StartCoroutine(setToStandby());
		}
	}

	/// <summary>
	/// A page challenge (IsPageGame) uses code 11 and records PAGE * 20 as the final stage, so page
	/// 3 gives 60; a single stage uses code 6 and records GameData.Stage. ExitScene then loads the
	/// loading scene.
	/// </summary>
	public void tapStartGame(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			Player_SE.PlayOneShot(StartGame);
			if(GameData.IsPageGame == true)
			{
				WhichButtonTap = 11;
				GameData.UserFinalStage = PAGE * 20;
			}
			else
			{
				WhichButtonTap = 6;
				GameData.UserFinalStage = GameData.Stage;
			}
			StartCoroutine(ExitScene());
		}
	}
	/// <summary>
	/// Hides the bubble, waits 2.5 s, picks a random line in the current language, sizes the bubble
	/// to the text and shows it; closeTalk removes it 3 s later. Each run shows one line, and
	/// handlers restart it by name.
	/// </summary>
	IEnumerator CatTalkChange(){
		StopCoroutine("closeTalk");
		CatTalkBuble.SetActive(false);
		yield return new WaitForSeconds(2.5f);
		if(GameData.UserLanguage == "CN"){
			CatTalkText.text = MainCatTalkText.TextCN[UnityEngine.Random.Range(0,MainCatTalkText.TextCN.Length)];
		}else{
			CatTalkText.text = MainCatTalkText.TextTW[UnityEngine.Random.Range(0,MainCatTalkText.TextTW.Length)];
		}
		// One-line text gets width 34 + 0.55 × preferredWidth (text 400 wide gives 254) and height
		// 90; taller text gets width 320 and height 110, 135 or 163 by height band.
		if(CatTalkText.preferredHeight <= 60){
			CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(34 + CatTalkText.preferredWidth*0.55f,90);			
		}
		else if(CatTalkText.preferredHeight > 60 && CatTalkText.preferredHeight <= 120){
			CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(320,110);
		}
		else if(CatTalkText.preferredHeight > 120 && CatTalkText.preferredHeight <= 180){
			CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(320,135);
		}
		else if(CatTalkText.preferredHeight > 180){
			CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(320,163);
		}
		Player_SE.PlayOneShot(SE_meowTalk);
		CatTalkBuble.SetActive(true);
		StartCoroutine("closeTalk");
	}
	/// <summary>
	/// Shrinks the bubble to zero over 0.3 s, then deactivates it.
	/// </summary>
	IEnumerator closeTalk(){
		yield return new WaitForSeconds(3f);
		iTween.ScaleTo(CatTalkBuble, new Vector3(0,0,0), 0.3f);
		yield return new WaitForSeconds(0.3f);
		CatTalkBuble.SetActive(false);
	}
	/// <summary>
	/// Tapping the cat shows a new line at once, cancelling the pending chatter and close timers so
	/// the two do not overlap.
	/// </summary>
	public void TapCatTalk(){
		if(MyProcess == Process.Standby){
			StopCoroutine("CatTalkChange");
			StopCoroutine("closeTalk");
			CatTalkBuble.SetActive(false);
			if(GameData.UserLanguage == "CN"){
				CatTalkText.text = MainCatTalkText.TextCN[UnityEngine.Random.Range(0,MainCatTalkText.TextCN.Length)];
			}else{
				CatTalkText.text = MainCatTalkText.TextTW[UnityEngine.Random.Range(0,MainCatTalkText.TextTW.Length)];
			}
			if(CatTalkText.preferredHeight <= 60){
				CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(34 + CatTalkText.preferredWidth*0.55f,90);			
			}
			else if(CatTalkText.preferredHeight > 60 && CatTalkText.preferredHeight <= 120){
				CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(320,110);
			}
			else if(CatTalkText.preferredHeight > 120 && CatTalkText.preferredHeight <= 180){
				CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(320,135);
			}
			else if(CatTalkText.preferredHeight > 180){
				CatTalkBuble.GetComponent<RectTransform>().sizeDelta = new Vector2(320,163);
			}
			Player_SE.PlayOneShot(SE_meowTalk);
			CatTalkBuble.SetActive(true);
			StartCoroutine("closeTalk");
		}
	}

	/// <summary>
	/// Volumes come from the saved flags: music 0.7 when on, effects and the day-word voice 1; a
	/// flag of 0 mutes that source.
	/// </summary>
	private void AudioPlayerSet(){
		if(PlayerPrefs.GetInt("setting_BG", 1) == 0){
			Player_BG.volume = 0;
		}else{
			Player_BG.volume = 0.7f;
		}
		if(PlayerPrefs.GetInt("setting_SE", 1) == 0){
			Player_SE.volume = 0;
		}else{
			Player_SE.volume = 1;
		}
		if(PlayerPrefs.GetInt("setting_OS", 1) == 0){
			Player_DayWord.volume = 0;
		}else{
			Player_DayWord.volume = 1;
		}
	}

	/// <summary>
	/// Relabels all language-dependent texts and chapter-name images from GameData.UserLanguage;
	/// any value other than CN gets the TW set. The settings labels are rebuilt from the saved
	/// flags so they agree with Check1–Check3.
	/// </summary>
	private void LanguageSet(){
		if(GameData.UserLanguage == "CN"){
			if (PlayerPrefs.GetInt ("setting_BG", 1) == 0) {
				SettingText1.text = "音乐：关";
			} else {
				SettingText1.text = "音乐：开";
			}
			if (PlayerPrefs.GetInt ("setting_SE", 1) == 0) {
				SettingText2.text = "音效：关";
			} else {
				SettingText2.text = "音效：开";
			}
			if (PlayerPrefs.GetInt ("setting_OS", 1) == 0) {
				SettingText3.text = "发音：关";
			} else {
				SettingText3.text = "发音：开";
			}
			SettingText4.text = "语言：简中";
			SettingText5.text = "FB粉丝页";
			SettingText6.text = "晴川听雨";
			SettingText7.text = "问题支援";
			SettingText8.text = "前往评价";
			// Shows the day word's stored meaning for the new language.
			dayWordTextChi.text = PlayerPrefs.GetString ("DayWordBackUpChiCN");

			DownBtn1.text = "玩家资讯";
			DownBtn2.text = "标记单词";
			DownBtn3.text = "主题挑战";
			DownBtn4.text = "排行榜";
			DownBtn5.text = "自建单词";
			ChapNameCN0.sprite = AllSprites[7];
			ChapNameCN1.sprite = AllSprites[8];
			ChapNameCN2.sprite = AllSprites[9];
			ChapNameCN3.sprite = AllSprites[10];
			ChapNameCN4.sprite = AllSprites[11];
			ChapNameCN5.sprite = AllSprites[12];
			ChapNameCN6.sprite = AllSprites[13];
			StartMenuText.text = "最佳成绩";
			ChanImageCN.SetActive(true);
			ChanImageTW.SetActive(false);

			BookDesWord1.text = "可将游戏中的单词加入方便复习。";
			BookDesWord2.text = "可自行建立单词作为关卡挑战。";
			MyBookText.text = "我的单词";
		}
		else	//繁體中文
		{
			if (PlayerPrefs.GetInt ("setting_BG", 1) == 0) {
				SettingText1.text = "音樂：關";
			} else {
				SettingText1.text = "音樂：開";
			}
			if (PlayerPrefs.GetInt ("setting_SE", 1) == 0) {
				SettingText2.text = "音效：關";
			} else {
				SettingText2.text = "音效：開";
			}
			if (PlayerPrefs.GetInt ("setting_OS", 1) == 0) {
				SettingText3.text = "發音：關";
			} else {
				SettingText3.text = "發音：開";
			}
			SettingText4.text = "語言：繁中";
			SettingText5.text = "FB粉絲頁";
			SettingText6.text = "晴川听雨";
			SettingText7.text = "問題支援";
			SettingText8.text = "前往評價";
			dayWordTextChi.text = PlayerPrefs.GetString ("DayWordBackUpChiTW");
			DownBtn1.text = "玩家資訊";
			DownBtn2.text = "標記單字";
			DownBtn3.text = "主題挑戰";
			DownBtn4.text = "排行榜";
			DownBtn5.text = "自建單字";
			ChapNameCN0.sprite = AllSprites[0];
			ChapNameCN1.sprite = AllSprites[1];
			ChapNameCN2.sprite = AllSprites[2];
			ChapNameCN3.sprite = AllSprites[3];
			ChapNameCN4.sprite = AllSprites[4];
			ChapNameCN5.sprite = AllSprites[5];
			ChapNameCN6.sprite = AllSprites[6];
			StartMenuText.text = "最佳成績";
			ChanImageCN.SetActive(false);
			ChanImageTW.SetActive(true);

			BookDesWord1.text = "可將遊戲中的單字加入方便複習。";
			BookDesWord2.text = "可自行建立單字作為關卡挑戰。";
			MyBookText.text = "我的單字";
		}
	}

	/// <summary>
	/// Unlocks the look of each bought chapter house: hides the lock, restores full colour, makes
	/// the button clickable and enables root motion on its animator. It only unlocks, so it is
	/// called again after a purchase to refresh.
	/// </summary>
	private void CheckIfLockChapter(){
		if(PlayerPrefs.GetInt("buyDixson", 0) == 1){
			LockDixson.SetActive(false);
			HouseDixson.GetComponent<Image>().color = new Color(1,1,1,1);
			HouseDixson.GetComponent<Button>().interactable = true;
			HouseDixson.GetComponent<Animator>().applyRootMotion = true;
		}
		if(PlayerPrefs.GetInt("buyGEPT2", 0) == 1){
			LockGept2.SetActive(false);
			HouseGept2.GetComponent<Image>().color = new Color(1,1,1,1);
			HouseGept2.GetComponent<Button>().interactable = true;
			HouseGept2.GetComponent<Animator>().applyRootMotion = true;
		}
		if(PlayerPrefs.GetInt("buyGEPT3", 0) == 1){
			LockGept3.SetActive(false);
			HouseGept3.GetComponent<Image>().color = new Color(1,1,1,1);
			HouseGept3.GetComponent<Button>().interactable = true;
			HouseGept3.GetComponent<Animator>().applyRootMotion = true;
		}
		if(PlayerPrefs.GetInt("buyGEPT4", 0) == 1){
			LockGept4.SetActive(false);
			HouseGept4.GetComponent<Image>().color = new Color(1,1,1,1);
			HouseGept4.GetComponent<Button>().interactable = true;
			HouseGept4.GetComponent<Animator>().applyRootMotion = true;
		}
		if(PlayerPrefs.GetInt("buyTOEIC", 0) == 1){
			LockToeic.SetActive(false);
			// This house is drawn with two images, so both are recoloured.
			ToeicL.color = new Color(1,1,1,1);
			ToeicR.color = new Color(1,1,1,1);
			HouseToeic.GetComponent<Button>().interactable = true;
			HouseToeic.GetComponent<Animator>().applyRootMotion = true;
		}
		if(PlayerPrefs.GetInt("buyTOEFL", 0) == 1){
			LockToefl.SetActive(false);
			HouseToefl.GetComponent<Image>().color = new Color(1,1,1,1);
			HouseToefl.GetComponent<Button>().interactable = true;
			HouseToefl.GetComponent<Animator>().applyRootMotion = true;
		}
	}

	/// <summary>
	/// The gift shows while FBGift is 0, the unset default meaning not yet asked, or 1, meaning the
	/// page was opened and the reward is pending; -1 means claimed.
	/// </summary>
	private void CheckIfShowReward(){
		if(PlayerPrefs.GetInt("FBGift")>=0){
			Gift.SetActive(true);
		}
	}
	/// <summary>
	/// FBGift 1 pays 2000 coins once, sets -1 and saves; 0 asks whether to open the page. The first
	/// branch sets -1, so the second check cannot also fire on the same tap.
	/// </summary>
	public void TapGift(){
		if(PlayerPrefs.GetInt("FBGift")==1){//兌換
			if(GameData.UserLanguage == "CN"){
				messageBox.ShowRewardBox("获得猫金币2000！");
				Player_SE.PlayOneShot(SE_CostMoney);
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+2000);
				SetMoney();
			}else{
				messageBox.ShowRewardBox("獲得貓金幣2000！");
				Player_SE.PlayOneShot(SE_CostMoney);
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+2000);
				SetMoney();
			}
			Gift.SetActive(false);
			PlayerPrefs.SetInt("FBGift",-1);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("FBGift")==0){//詢問
			Player_SE.PlayOneShot(tapOK);
			if(GameData.UserLanguage == "CN"){
				messageBox.ShowBox_NotClose("FB按赞免费获得猫金币2000！\n是否前往？");
			}else{
				messageBox.ShowBox_NotClose("FB按讚免費獲得貓金幣2000！\n是否前往？");
			}
			YesNoFBView.SetActive(true);
		}
	}

	/// <summary>
	/// Marks the reward claimable before opening the page, so the next TapGift pays out.
	/// </summary>
	public void TapYesFB(){
		Player_SE.PlayOneShot(SE_Jump);
		PlayerPrefs.SetInt("FBGift",1);
		Application.OpenURL("https://www.facebook.com/ExampleVocabPage/");
		YesNoFBView.SetActive(false);
		messageBox.CloseBox();
	}

	public void TapNoFB(){
		Player_SE.PlayOneShot(WindowClose);
		YesNoFBView.SetActive(false);
		messageBox.CloseBox();
	}

	/// <summary>
	/// Forces Standby because the store prompt left MyProcess in wait, letting TapDownButton's
	/// guard pass; code 5 loads the store scene.
	/// </summary>
	public void TapYesToStore(){
		MyProcess = Process.Standby;
		GameData.ifWordSceneToStore = false;
		TapDownButton(5);
	}

	public void TapNoGoToStore(){
		Player_SE.PlayOneShot(WindowClose);
		YesNoGoTostoreView.SetActive(false);
		StartCoroutine("YESNOsetTStandBy");
		messageBox.CloseBox();
	}

	/// <summary>
	/// Buys chapter 0 for 10000 coins or chapter 2 for 5000 if the balance allows: 12000 coins and
	/// chapter 0 leave 2000. Success deducts coins, sets the buy flag, saves, unlocks the house and
	/// refreshes the coin text; otherwise an error sound and message play. Either way the prompt
	/// closes and YESNOsetTStandBy restores input and swiping.
	/// </summary>
	public void TapYES(){
		if(GameData.Chapter == 0){
			if(PlayerPrefs.GetInt("Money") >= 10000){
				Player_SE.PlayOneShot(SE_CostMoney);
				PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 10000);
				PlayerPrefs.SetInt("buyDixson",1);
				if(GameData.UserLanguage == "CN"){
					messageBox.ShowBox_AutoClose("解锁成功！");
				}else{
					messageBox.ShowBox_AutoClose("解鎖成功！");
				}
				PlayerPrefs.Save();
				CheckIfLockChapter();
				SetMoney();
			}else{
				Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));
				if(GameData.UserLanguage == "CN"){
					messageBox.ShowBox_AutoClose("猫金币不足！");
				}else{
					messageBox.ShowBox_AutoClose("貓金幣不足！");
				}
			}
			YesNoView.SetActive(false);
			StartCoroutine("YESNOsetTStandBy");
		}
		if(GameData.Chapter == 2){
			if(PlayerPrefs.GetInt("Money") >= 5000){
				Player_SE.PlayOneShot(SE_CostMoney);
				PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 5000);
				PlayerPrefs.SetInt("buyGEPT2",1);
				if(GameData.UserLanguage == "CN"){
					messageBox.ShowBox_AutoClose("解锁成功！");
				}else{
					messageBox.ShowBox_AutoClose("解鎖成功！");
				}
				PlayerPrefs.Save();
				CheckIfLockChapter();
				SetMoney();
			}else{
				Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));
				if(GameData.UserLanguage == "CN"){
					messageBox.ShowBox_AutoClose("猫金币不足！");
				}else{
					messageBox.ShowBox_AutoClose("貓金幣不足！");
				}
			}
			YesNoView.SetActive(false);
			StartCoroutine("YESNOsetTStandBy");
		}
	}

	public void TapNO(){
		Player_SE.PlayOneShot(WindowClose);
		messageBox.CloseBox();
		YesNoView.SetActive(false);
		StartCoroutine("YESNOsetTStandBy");
	}

	/// <summary>
	/// Switching the object off and on reruns its enable-time behaviour before the new balance is
	/// written.
	/// </summary>
	private void SetMoney(){
		Money.SetActive(false);
		Money.SetActive(true);
		Money.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Money",0);
	}

	/// <summary>
	/// Adds the iTween full-screen fade, fades in from opaque over 0.2 s, then enters Standby at
	/// 0.3 s.
	/// </summary>
	private IEnumerator InScene(){//進關卡淡入
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1f,0.2f);
		yield return new WaitForSeconds(0.3f);
		MyProcess = Process.Standby;
	}

	/// <summary>
	/// Fades picture and music out over 0.2 s, stops the named coroutines that could restore
	/// Standby or swap the background during the fade, then loads the scene for WhichButtonTap.
	/// Codes 6 and 11 set ifBackFromMapGame so this screen reopens the grid on return; 8 sets
	/// Chapter to 7 first; codes with no case load nothing.
	/// </summary>
	private IEnumerator ExitScene(){//出關卡淡出
		MyProcess = Process.wait;
		// Cleared first; only code 6 with a chapter up to 6, and code 11, set it back.
		GameData.ifBackFromMapGame = false;
		iTween.CameraFadeTo(1f,0.2f);
		StopCoroutine("YESNOsetTStandBy"); 
		StopCoroutine("ChangeBGAni");
		iTween.AudioTo(Player_BG.gameObject,0f,1f,0.2f);
		yield return new WaitForSeconds(0.2f);
		switch(WhichButtonTap){
		case 1: SceneManager.LoadScene("Scene_UserProfile"); break;
		case 2: SceneManager.LoadScene("Scene_CustomWord"); break;
		case 3: SceneManager.LoadScene("Scene_WrongWord"); break;
		case 4: SceneManager.LoadScene("Scene_Rank"); break;
		case 5: 
			GameData.ifWordSceneToStore = false;
			SceneManager.LoadScene("Scene_Store"); break;
		case 6:
			if(GameData.Chapter <= 6){
				GameData.ifBackFromMapGame = true;
			}
			SceneManager.LoadScene("Scene_Loading"); break;
		case 7: SceneManager.LoadScene("Scene_Mission"); break;
		case 8: GameData.Chapter = 7; 
			SceneManager.LoadScene("Scene_ChanllengeMenu"); 
			break;
		case 10: SceneManager.LoadScene("Scene_UserBuildWord"); break;
		case 11: 
			GameData.ifBackFromMapGame = true; 
			SceneManager.LoadScene("Scene_Loading"); break;
		}
	}

	/// <summary>
	/// Shared delayed release: input resumes 0.2 s after a transition. It is started with an
	/// IEnumerator, so name-based StopCoroutine calls cannot cancel it.
	/// </summary>
	IEnumerator setToStandby(){
		yield return new WaitForSeconds(0.2f);
		MyProcess = Process.Standby;
	}
	/// <summary>
	/// Like setToStandby but also re-enables swiping; started by name so ExitScene can cancel it.
	/// </summary>
	IEnumerator YESNOsetTStandBy(){
		yield return new WaitForSeconds(0.2f);
		MyProcess = Process.Standby;
		ifInMap = true;
	}
	/// <summary>
	/// Opens the teaching panel for the current chapter and stage: loads ten words and
	/// descriptions, swaps the start menu for the panel, drops music to 0.35 unless muted, and
	/// starts auto-play if enabled. Both lists need at least ten entries.
	/// </summary>
	public void showTeachView(){
		Player_SE.PlayOneShot(SE_Jump);
		QuestionData.TeachLoad(GameData.Chapter,GameData.Stage);
		StopRecycleView.SetActive(false);
		Word1.text = QuestionData.EnglishList[0];
		Word2.text = QuestionData.EnglishList[1];
		Word3.text = QuestionData.EnglishList[2];
		Word4.text = QuestionData.EnglishList[3];
		Word5.text = QuestionData.EnglishList[4];
		Word6.text = QuestionData.EnglishList[5];
		Word7.text = QuestionData.EnglishList[6];
		Word8.text = QuestionData.EnglishList[7];
		Word9.text = QuestionData.EnglishList[8];
		Word10.text = QuestionData.EnglishList[9];
		Describe1.text = QuestionData.DescriptionList[0];
		Describe2.text = QuestionData.DescriptionList[1];
		Describe3.text = QuestionData.DescriptionList[2];
		Describe4.text = QuestionData.DescriptionList[3];
		Describe5.text = QuestionData.DescriptionList[4];
		Describe6.text = QuestionData.DescriptionList[5];
		Describe7.text = QuestionData.DescriptionList[6];
		Describe8.text = QuestionData.DescriptionList[7];
		Describe9.text = QuestionData.DescriptionList[8];
		Describe10.text = QuestionData.DescriptionList[9];
		TeachView.SetActive(true);
		startMenu.SetActive(false);
		if(GameData.LearnModeAutoPlay == true){
			Check_LMAP.SetActive(true);
		}else{
			Check_LMAP.SetActive(false);
		}
		if(PlayerPrefs.GetInt("setting_BG", 1) == 0){
			Player_BG.volume = 0;
		}else{
			Player_BG.volume = 0.35f;
		}
		StarOrStopTeach();
	}
	/// <summary>
	/// Stops any playback, then restarts the sequence only when auto-play is on.
	/// </summary>
	public void StarOrStopTeach(){
		ResetWord();
		if(GameData.LearnModeAutoPlay == true){
			StartCoroutine("PlayTeach");
		}
	}
	/// <summary>
	/// Leaves the teaching panel; music returns to 0.8 when enabled, otherwise it stays at 0.
	/// </summary>
	public void CloseTeaceView(){
		ResetWord();
		Player_SE.PlayOneShot(WindowClose);
		TeachView.SetActive(false);
		startMenu.SetActive(true);
		if(PlayerPrefs.GetInt("setting_BG", 1) == 0){
		}else{
			Player_BG.volume = 0.8f;
		}
	}
	/// <summary>
	/// Plays the ten words in turn: loads each clip by word text, moves the highlight bar to its
	/// row (y 470 down to -430 in steps of 100), and grows the word to 110% and back. Each word
	/// takes about 2 s, so a run lasts about 20 s before ResetWord clears the highlight.
	/// </summary>
	IEnumerator PlayTeach(){
		yield return new WaitForSeconds(0.5f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word1.text);
		TeachVoice.PlayOneShot(TeachWord);
		WordDarkBG.transform.localPosition = new Vector2(0,470);
		iTween.ScaleTo(Word1.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word1.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word2.text);
		WordDarkBG.transform.localPosition = new Vector2(0,370);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word2.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word2.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word3.text);
		WordDarkBG.transform.localPosition = new Vector2(0,270);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word3.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word3.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word4.text);
		WordDarkBG.transform.localPosition = new Vector2(0,170);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word4.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word4.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word5.text);
		WordDarkBG.transform.localPosition = new Vector2(0, 70);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word5.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word5.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word6.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-30);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word6.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word6.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word7.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-130);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word7.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word7.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word8.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-230);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word8.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word8.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word9.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-330);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word9.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word9.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word10.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-430);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word10.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word10.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		ResetWord();
	}
	/// <summary>
	/// Same sequence with a 0.5 s pause at the end, after which it restarts itself by name;
	/// ResetWord's StopCoroutine("PlayTeachRecycle") is what ends the loop.
	/// </summary>
	IEnumerator PlayTeachRecycle(){
		yield return new WaitForSeconds(0.5f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word1.text);
		TeachVoice.PlayOneShot(TeachWord);
		WordDarkBG.transform.localPosition = new Vector2(0,470);
		iTween.ScaleTo(Word1.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word1.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word2.text);
		WordDarkBG.transform.localPosition = new Vector2(0,370);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word2.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word2.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word3.text);
		WordDarkBG.transform.localPosition = new Vector2(0,270);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word3.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word3.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word4.text);
		WordDarkBG.transform.localPosition = new Vector2(0,170);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word4.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word4.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word5.text);
		WordDarkBG.transform.localPosition = new Vector2(0, 70);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word5.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word5.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word6.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-30);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word6.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word6.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word7.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-130);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word7.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word7.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word8.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-230);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word8.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word8.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word9.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-330);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word9.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word9.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(1f);
		TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word10.text);
		WordDarkBG.transform.localPosition = new Vector2(0,-430);
		TeachVoice.PlayOneShot(TeachWord);
		iTween.ScaleTo(Word10.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(Word10.transform.gameObject, new Vector3(1f,1f,1f), 1f);
		yield return new WaitForSeconds(0.5f);
		ResetWord();
		StartCoroutine("PlayTeachRecycle");
	}
	/// <summary>
	/// Plays one word: ResetWord cancels any sequence, the clip plays, its row is highlighted, and
	/// PlayWord undoes the highlight 1 s later. Row y values match PlayTeach, and numbers outside
	/// 1–10 only reset.
	/// </summary>
	public void PlayOneWord(int Num){
		ResetWord();
		switch(Num){
		case 1:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word1.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,470);
			iTween.ScaleTo(Word1.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
			StartCoroutine ("PlayWord");
			break;
		case 2:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word2.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,370);
			iTween.ScaleTo(Word2.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
			StartCoroutine ("PlayWord");
			break;
		case 3:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word3.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,270);
			iTween.ScaleTo(Word3.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
			StartCoroutine ("PlayWord");
			break;
		case 4:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word4.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,170);
			iTween.ScaleTo(Word4.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
			StartCoroutine ("PlayWord");
			break;
		case 5:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word5.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,70);
			iTween.ScaleTo(Word5.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
			StartCoroutine ("PlayWord");
			break;
		case 6:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word6.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,-30);
			iTween.ScaleTo(Word6.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
			StartCoroutine ("PlayWord");
			break;
		case 7:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word7.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,-130);
			iTween.ScaleTo(Word7.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
			StartCoroutine ("PlayWord");
			break;
		case 8:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word8.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,-230);
			iTween.ScaleTo(Word8.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
			StartCoroutine ("PlayWord");
			break;
		case 9:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word9.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,-330);
			iTween.ScaleTo(Word9.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
			StartCoroutine ("PlayWord");
			break;
		case 10:
			TeachWord = (AudioClip)Resources.Load("Sound/Voice/"+Word10.text);
			TeachVoice.PlayOneShot(TeachWord);
			WordDarkBG.transform.localPosition = new Vector2(0,-430);
			iTween.ScaleTo(Word10.transform.gameObject, new Vector3(1.1f,1.1f,1.1f), 1f);
			StartCoroutine ("PlayWord");
			break;
		}
	}
	/// <summary>
	/// Returns every word to normal scale and moves the highlight bar to y 726, the position
	/// ResetWord also uses to hide it.
	/// </summary>
	IEnumerator PlayWord(){
		yield return new WaitForSeconds(1f);
		foreach(Text word in new Text[]{Word1,Word2,Word3,Word4,Word5,Word6,Word7,Word8,Word9,Word10}){
			iTween.ScaleTo(word.transform.gameObject, new Vector3(1,1,1), 1f);
		}
		WordDarkBG.transform.localPosition = new Vector2(0,726);
	}
	/// <summary>
	/// Stops the three playback coroutines by name and snaps the highlight and word scales back at
	/// once; it runs before each new playback.
	/// </summary>
	private void ResetWord(){
		StopCoroutine("PlayTeach");
		StopCoroutine("PlayWord");
		StopCoroutine("PlayTeachRecycle");
		WordDarkBG.transform.localPosition = new Vector2(0,726);//消除螢光字樣
		Word1.transform.localScale = new Vector3(1,1,1);//重置字體大小
		Word2.transform.localScale = new Vector3(1,1,1);//重置字體大小
		Word3.transform.localScale = new Vector3(1,1,1);//重置字體大小
		Word4.transform.localScale = new Vector3(1,1,1);//重置字體大小
		Word5.transform.localScale = new Vector3(1,1,1);//重置字體大小
		Word6.transform.localScale = new Vector3(1,1,1);//重置字體大小
		Word7.transform.localScale = new Vector3(1,1,1);//重置字體大小
		Word8.transform.localScale = new Vector3(1,1,1);//重置字體大小
		Word9.transform.localScale = new Vector3(1,1,1);//重置字體大小
		Word10.transform.localScale = new Vector3(1,1,1);//重置字體大小
	}
	/// <summary>
	/// Toggles auto-play; the saved AutoLearnPlayOff flag is the inverse, 0 when auto-play is on
	/// and 1 when off.
	/// </summary>
	public void tapAutoplay(){
		Player_SE.PlayOneShot(SE_GO);
		if(GameData.LearnModeAutoPlay == false){
			GameData.LearnModeAutoPlay = true;
			PlayerPrefs.SetInt("AutoLearnPlayOff",0);
			Check_LMAP.SetActive(true);
			ResetWord();
			StartCoroutine("PlayTeach");
		}else{
			GameData.LearnModeAutoPlay = false;
			PlayerPrefs.SetInt("AutoLearnPlayOff",1);
			Check_LMAP.SetActive(false);
			ResetWord();
		}
	}
	/// <summary>
	/// Starts the endless loop and shows the stop button; StopRecycle ends the loop.
	/// </summary>
	public void TapAutoPlayRecycle(){
		Player_SE.PlayOneShot(SE_GO);
		ResetWord();
		StartCoroutine("PlayTeachRecycle");
		StopRecycleView.SetActive(true);
	}
	public void StopRecycle(){
		ResetWord();
		StopRecycleView.SetActive(false);
		Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Back"));
	}

	/// <summary>
	/// Loads the new background into the second image, fades the first to GameData.ColorNO over 0.5
	/// s, then copies the sprite across and snaps back to GameData.ColorON.
	/// </summary>
	IEnumerator ChangeBGAni(){
		NewBG2.sprite = Resources.Load<Sprite>("LoadImage/MapBG/MBG"+ GameData.MapPostion);
		NewBG1.CrossFadeColor(GameData.ColorNO,0.5f,true,true);
		yield return new WaitForSeconds(0.5f);
		NewBG1.sprite = NewBG2.sprite;
		NewBG1.CrossFadeColor(GameData.ColorON,0,true,true);
	}

	/// <summary>
	/// Opening a link is a single call, so the wait/Standby pair only blocks reentry during it.
	/// </summary>
	public void TapLine(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			Application.OpenURL("https://store.line.me/stickershop/product/YOUR_STICKER_ID/");
			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// Opens another app's store listing for the current platform; platforms other than iPhone get
	/// the Android listing.
	/// </summary>
	public void TapLWK(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			switch (Application.platform){
			case RuntimePlatform.IPhonePlayer:
				Application.OpenURL("https://itunes.apple.com/app/idYOUR_OTHER_APP_STORE_ID");
				break;
			case RuntimePlatform.Android:
				Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_OTHER_PACKAGE_ID");
				break;
			default:
				Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_OTHER_PACKAGE_ID");
				break;
			}
			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// Shows the map again with the bars slid in; Standby returns after 0.2 s.
	/// </summary>
	public void MapON(){
		MyProcess = Process.wait;
		ifInMap = true;
		MainBtnsIn();
		StartCoroutine(setToStandby());
	}
	/// <summary>
	/// Hides the bars and disables swiping while leaving taps enabled.
	/// </summary>
	public void MapOFF(){
		MyProcess = Process.wait;
		ifInMap = false;
		MainBtnsOut();
		MyProcess = Process.Standby;
	}

	/// <summary>
	/// Book-kind chooser: opening it disables swiping and closing it restores swiping.
	/// </summary>
	public void SelectBookKindViewON(){
		MyProcess = Process.wait;
		ifInMap = false;
		SelectBookKindView.SetActive(true);
		Player_SE.PlayOneShot(SE_Jump);
		MyProcess = Process.Standby;
	}
	public void SelectBookKindViewOFF(){
		MyProcess = Process.wait;
		ifInMap = true;
		SelectBookKindView.SetActive(false);
		Player_SE.PlayOneShot(WindowClose);
		StartCoroutine(setToStandby());
	}

	/// <summary>
	/// Opens the start menu for a whole page challenge: marks IsPageGame and GameData.Page, hides
	/// the teaching button, labels the range (page 2 shows 21-40), and reads the score and stars
	/// from the Score_Mode{mode}_Chap{chapter}_Page{page} key and its star counterpart.
	/// </summary>
	public void openPageMenu(){
		if(MyProcess == Process.Standby){ //選單按下去開啟介面
			GameData.IsPageGame = true;
			GameData.Page = PAGE;
			MyProcess = Process.wait;
			BtnTeach.SetActive(false);
			PageHint.SetActive(true);
			startMenu.SetActive(true);
			Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Jump"));
			Debug.Log ("Mode="+GameData.GameMode+"  Chap="+GameData.Chapter+"  Page="+GameData.Page);
			MenuStage.fontSize = 24;
			switch(GameData.Page){
				case 1:MenuStage.text = "1-20";break;
				case 2:MenuStage.text = "21-40";break;
				case 3:MenuStage.text = "41-60";break;
				case 4:MenuStage.text = "61-80";break;
				case 5:MenuStage.text = "81-100";break;
			}
			MenuScore.SetNumber(PlayerPrefs.GetInt("Score_Mode"+GameData.GameMode+"_Chap"+GameData.Chapter+"_Page" + GameData.Page,0));
			switch(PlayerPrefs.GetInt("Star_Mode" + GameData.GameMode + "_Chap" + GameData.Chapter+ "_Page" + GameData.Page,0))
			{
			case 0: break;
			case 1: MenuStar1.SetActive(true);break;
			case 2: MenuStar1.SetActive(true); MenuStar2.SetActive(true);break;
			case 3: MenuStar1.SetActive(true); MenuStar2.SetActive(true); MenuStar3.SetActive(true);break;
			}
			StartCoroutine(starAnimation());
		}
	}
	/// <summary>
	/// Shows the page-challenge button only when the last stage of the current page (PAGE * 20, so
	/// 40 on page 2) has at least one star in the current mode; its icon uses the page's own star
	/// count. Modes other than 1, 2 and 4 leave the button unchanged.
	/// </summary>
	private void CheckIfShowPageStage(){
		GameData.Page = PAGE;
		if(GameData.GameMode == 1){
			if(PlayerPrefs.GetInt("Star_Ch"+GameData.Chapter+"_St"+(PAGE*20),0) > 0){//檢查該範圍有沒有最後一關的通過紀錄
				BtnPageStage.SetActive(true);
				SetBtnPageNum();
				PageStageStar.sprite = StarSprite[PlayerPrefs.GetInt("Star_Mode" + GameData.GameMode + "_Chap" + GameData.Chapter+ "_Page" + GameData.Page,0)];
			}else{
				BtnPageStage.SetActive(false);
			}
		}else if(GameData.GameMode == 2){
			if(PlayerPrefs.GetInt("Star_Mode2Ch"+GameData.Chapter+"_St"+(PAGE*20),0) > 0){//檢查該範圍有沒有最後一關的通過紀錄
				BtnPageStage.SetActive(true);
				SetBtnPageNum();
				PageStageStar.sprite = StarSprite[PlayerPrefs.GetInt("Star_Mode" + GameData.GameMode + "_Chap" + GameData.Chapter+ "_Page" + GameData.Page,0)];
			}else{
				BtnPageStage.SetActive(false);
			}
		}else if(GameData.GameMode == 4){
			if(PlayerPrefs.GetInt("Star_Mode4Ch"+GameData.Chapter+"_St"+(PAGE*20),0) > 0){//檢查該範圍有沒有最後一關的通過紀錄
				BtnPageStage.SetActive(true);
				SetBtnPageNum();
				PageStageStar.sprite = StarSprite[PlayerPrefs.GetInt("Star_Mode" + GameData.GameMode + "_Chap" + GameData.Chapter+ "_Page" + GameData.Page,0)];
			}else{
				BtnPageStage.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Labels the page-challenge button with the page's stage range; page 4 gives 61-80.
	/// </summary>
	private void SetBtnPageNum(){
		switch(PAGE){
			case 1:PageBtnText.text = "1-20";break;
			case 2:PageBtnText.text = "21-40";break;
			case 3:PageBtnText.text = "41-60";break;
			case 4:PageBtnText.text = "61-80";break;
			case 5:PageBtnText.text = "81-100";break;
		}
	}
}
