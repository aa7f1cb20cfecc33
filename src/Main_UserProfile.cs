/*
 * Runs the player profile screen. On start it totals stars across modes, restores volume and name
 * from PlayerPrefs, fills per-chapter completion labels and bars, and fades the camera in. A
 * Process value gates input: it starts at Ready, becomes Standby once the fade-in coroutine ends,
 * and moves to wait or ChangeName during dialogs or a scene exit, so many handlers and the Escape
 * key act only in Standby. The avatar picker builds its buttons on first open and wires each
 * button's OnFaceBtn event back to this class. Shop avatars are bought through a confirm view that
 * carries the choice in curItem and pays from the Money key; renaming costs 500 coins, and the
 * cloud panel switches between attention, start and progress subviews.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using LitJson;
using Parse;

public class Main_UserProfile : MonoBehaviour {
	//原本的流程
	public enum Process
	{
		/// <summary>
		/// Ready is the default value of the MyProcess field, so input is ignored until InScene
		/// switches to Standby. wait blocks input during transitions, and ChangeName holds while
		/// the name-entry view is open.
		/// </summary>
		Ready,
		Standby,
		wait,
		ChangeName
	}
	//不同物件的價錢
	int[] FacePrice = new int[]{2000,4000,6000,8000,10000,13000,16000,19000,22000,25000,30000,35000,40000,45000,50000,55000,60000,65000,70000,75000,80000,85000,90000,100000};
	//介面頭像List
	List<GameObject> FaceButtonList = new List<GameObject>(); 

	//流程管理
	Process MyProcess;
	//存音樂的欄位
	public AudioSource Player_SE;
	public AudioClip Delete;
	//錢特效
	public GameObject Money2;
	//訊息顯示
	public MessageBox messageBox;
	//道具、UID
	int curItem = 0;

	/// <summary>
	/// Becomes true once CreatFaceUI has run, so reopening the picker reuses the 36 buttons instead
	/// of adding duplicates to FaceButtonList, whose index must match each button's ButtonNum.
	/// </summary>
	bool IfCreateFaceBtn = false;
	//UserInformation
	public Text UserName;
	public Image UserFace;
	//改頭像
	public GameObject ChangeFaceView;
	public GameObject YesNoFaceView;
	public GameObject FaceBtnPrefab;

	//固定頭像的父物件
	public Transform FaceUIScrollContent;
	//鎖住的頭
	public Sprite[] RoleIconLockSprite;
	//頭像框
	public GameObject faceSlectBoard;
	//暫放框框的地方
	public Transform TempBoard;

	//名稱、頭像選項標題
	public Text ChangeFaceTitle1;
	public Text ChangeFaceTitle2;
	public Text ChangeFaceTitle2_2;

	//生存闖關記錄
	public Text UserLimitModeRecord;

	//總星星數
	public Text UserAllStars;

	//音源的輸入
	public AudioSource SE_AudioPlayer;
	public AudioSource BG_AudioPlayer;
	public InputField NameInputField;
	public Button btn_OK;
	public Image OKImage;
	public Image BtnOKImage;
	//=========================闖關模式百分比==========================
	public Text PercentChap1Mode1;
	public Text PercentChap1Mode2;
	public Text PercentChap1Mode3;
	public Text PercentChap2Mode1;
	public Text PercentChap2Mode2;
	public Text PercentChap2Mode3;
	public Text PercentChap3Mode1;
	public Text PercentChap3Mode2;
	public Text PercentChap3Mode3;
	public Text PercentChap4Mode1;
	public Text PercentChap4Mode2;
	public Text PercentChap4Mode3;
	public Text PercentChap5Mode1;
	public Text PercentChap5Mode2;
	public Text PercentChap5Mode3;
	public Text PercentChap6Mode1;
	public Text PercentChap6Mode2;
	public Text PercentChap6Mode3;
	public Text PercentChap0Mode1;
	public Text PercentChap0Mode2;
	public Text PercentChap0Mode3;
	//闖關圖表
	public RectTransform BarChap1Mode1;
	public RectTransform BarChap1Mode2;
	public RectTransform BarChap1Mode3;
	public RectTransform BarChap2Mode1;
	public RectTransform BarChap2Mode2;
	public RectTransform BarChap2Mode3;
	public RectTransform BarChap3Mode1;
	public RectTransform BarChap3Mode2;
	public RectTransform BarChap3Mode3;
	public RectTransform BarChap4Mode1;
	public RectTransform BarChap4Mode2;
	public RectTransform BarChap4Mode3;
	public RectTransform BarChap5Mode1;
	public RectTransform BarChap5Mode2;
	public RectTransform BarChap5Mode3;
	public RectTransform BarChap6Mode1;
	public RectTransform BarChap6Mode2;
	public RectTransform BarChap6Mode3;
	public RectTransform BarChap0Mode1;
	public RectTransform BarChap0Mode2;
	public RectTransform BarChap0Mode3;
	//闖關名稱
	public Text Chapter1Name;
	public Text Chapter2Name;
	public Text Chapter3Name;
	public Text Chapter4Name;
	public Text Chapter5Name;
	public Text Chapter6Name;
	public Text Chapter0Name;
	//=========================UID並且輸入姓名==========================
	//名稱輸入的欄位
	public GameObject EnterNameView;
	public GameObject InputNameField;
	//=========================雲端存檔UI==========================
	public GameObject CloudDataView;
	public GameObject CloudAttentionView;
	public GameObject CloudStartView;
	public GameObject CloudProgressView;
	//雲端按鈕本體
	public Text CloudBtnTitle;
	//正式UI
	public Text CloudUITitle;
	public Text CloudContent0;
	public Text CloudContent;
	public Text CloudISure;
	public Text CloudDoubleCheck;
	public Text CloudAttention;
	public Text CloudYES;
	public Text CloudNO;
	public Text CloudProgress;
	public Text CloudFin;

	//=========================手指提示==========================
	public GameObject HintFinger;
	public RectTransform Rec_Top;
	public RectTransform Rec_Scroll;
	public RectTransform Rec_Face;
	public RectTransform Rec_CloudCheck;

	//=========================記錄星星文字==========================
	public Text PageStarNum;
	public Text PageStarPercent;


	/// <summary>
	/// The star counters must run first, because SetPercentage and the star labels below read the
	/// CountAllScore totals these calls fill in. GameData.UserAllStar leaves out the picture-book
	/// stars, while the UserAllStars label adds AllStarPageGame on top.
	/// </summary>
	void Start(){
		//==============================星星數=============================
		//所有得到的星星
		CountAllScore.CountAllMode1();
		CountAllScore.CountAllMode2();
		CountAllScore.CountAllMode3();
		CountAllScore.CountMissionStar();
		CountAllScore.CountAllStarPageGame();
		GameData.UserAllStar = CountAllScore.AllGetStar + CountAllScore.AllGetStarMode2 + CountAllScore.AllGetStarMode3 + CountAllScore.AllGetStarMission;

		//播放聲音大小設定
		AudioPlayerSet();
		//語系設定
		LanguageSet();
		//各種裝置適配UI
		UIInitialize();
		//存在裝置上的資料
		UserName.text = PlayerPrefs.GetString("RoleName");	//使用者姓名
		//圖顯示
		UserFace.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_" + GameData.UserFaceNum);
		// A missing LimitLevel2 key shows 0.
		UserLimitModeRecord.text = "" + PlayerPrefs.GetInt("LimitLevel2",0);//生存闖關記錄
		UserAllStars.text = "" + (CountAllScore.AllGetStar + CountAllScore.AllGetStarMode2 + CountAllScore.AllGetStarMode3 + 
							 CountAllScore.AllGetStarMission + CountAllScore.AllStarPageGame);			//使用者所有星星
		//設定闖關中百分比剩下的數字
		SetPercentage();

		//進入畫面特效
		StartCoroutine("InScene");
		//遊戲輸入法打開軟鍵盤
		TouchScreenKeyboard.hideInput = false;
		// Money falls back to 0 when the key is missing.
		Money2.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Money", 0);
		//設定圖鑑顯示的星星數量
		PageStarNum.text = "" + CountAllScore.AllStarPageGame;
		// Picture-book completion is measured out of 297 stars; for example, 99 stars gives
		// 0.3333, shown as "33.3%".
		float pagePercent = CountAllScore.AllStarPageGame / 297f;
		PageStarPercent.text = "" + (pagePercent * 100).ToString("0.0")  +  "%";
	}

	//微調各種裝置
	void UIInitialize() {
		//ipad適配
		if(GameData.UserScreenRatio > 1.84f)
		{
			// Only screens whose ratio is above 1.84 are adjusted. At a ratio of 2.0, for example,
			// the top bar grows by 10%, the scroll, avatar and cloud panels shrink to 86%, and the
			// scroll moves to y = -105; other ratios keep the scene layout.
			Rec_Top.localScale = new Vector2(1.1f, 1.1f);
			Rec_Top.localPosition = new Vector2 (0f, 16);
			Rec_Scroll.localScale = new Vector2 (0.86f, 0.86f);
			Rec_Scroll.localPosition = new Vector2 (0f, -105f);
			Rec_Face.localScale = new Vector2 (0.86f, 0.86f);
			Rec_CloudCheck.localScale = new Vector2 (0.86f, 0.86f);
			Debug.Log("長比例螢幕適配!");
		} 
	}

	//設定左邊的百分比
	void SetPercentage(){
		//第1章百分比===========================================
		float bar1 = CountAllScore.AllStarChap1_M1 / 300f;
		// Chapters 1 to 6 are measured against 300 stars per mode and chapter 0 against 210. Each
		// ratio drives both a one-decimal percent label and a bar width. Example: 150 of 300 stars
		// gives 0.5, shown as "50.0%" with a bar 250 units wide.
		float bar2 = CountAllScore.AllStarChap1_M2 / 300f;
		float bar3 = CountAllScore.AllStarChap1_M3 / 300f;
		//第2章百分比===========================================
		float bar4 = CountAllScore.AllStarChap2_M1 / 300f;
		float bar5 = CountAllScore.AllStarChap2_M2 / 300f;
		float bar6 = CountAllScore.AllStarChap2_M3 / 300f;
		//第3章百分比===========================================
		float bar7 = CountAllScore.AllStarChap3_M1 / 300f;
		float bar8 = CountAllScore.AllStarChap3_M2 / 300f;
		float bar9 = CountAllScore.AllStarChap3_M3 / 300f;
		//第4章百分比===========================================
		float bar10 = CountAllScore.AllStarChap4_M1 / 300f;
		float bar11 = CountAllScore.AllStarChap4_M2 / 300f;
		float bar12 = CountAllScore.AllStarChap4_M3 / 300f;
		//第5章百分比===========================================
		float bar13 = CountAllScore.AllStarChap5_M1 / 300f;
		float bar14 = CountAllScore.AllStarChap5_M2 / 300f;
		float bar15 = CountAllScore.AllStarChap5_M3 / 300f;
		//第6章百分比===========================================
		float bar16 = CountAllScore.AllStarChap6_M1 / 300f;
		float bar17 = CountAllScore.AllStarChap6_M2 / 300f;
		float bar18 = CountAllScore.AllStarChap6_M3 / 300f;
		//第0章百分比===========================================
		float bar19 = CountAllScore.AllStarChap0_M1 / 210f;
		float bar20 = CountAllScore.AllStarChap0_M2 / 210f;
		float bar21 = CountAllScore.AllStarChap0_M3 / 210f;

		//第x章文字百分比===========================================
		PercentChap1Mode1.text = "" + (bar1 * 100).ToString("0.0")  +  "%";
		PercentChap1Mode2.text = "" + (bar2 * 100).ToString("0.0")  +  "%";
		PercentChap1Mode3.text = "" + (bar3 * 100).ToString("0.0")  +  "%";
		PercentChap2Mode1.text = "" + (bar4 * 100).ToString("0.0")  +  "%";
		PercentChap2Mode2.text = "" + (bar5 * 100).ToString("0.0")  +  "%";
		PercentChap2Mode3.text = "" + (bar6 * 100).ToString("0.0")  +  "%";
		PercentChap3Mode1.text = "" + (bar7 * 100).ToString("0.0")  +  "%";
		PercentChap3Mode2.text = "" + (bar8 * 100).ToString("0.0")  +  "%";
		PercentChap3Mode3.text = "" + (bar9 * 100).ToString("0.0")  +  "%";
		PercentChap4Mode1.text = "" + (bar10 * 100).ToString("0.0")  +  "%";
		PercentChap4Mode2.text = "" + (bar11 * 100).ToString("0.0")  +  "%";
		PercentChap4Mode3.text = "" + (bar12 * 100).ToString("0.0")  +  "%";
		PercentChap5Mode1.text = "" + (bar13 * 100).ToString("0.0")  +  "%";
		PercentChap5Mode2.text = "" + (bar14 * 100).ToString("0.0")  +  "%";
		PercentChap5Mode3.text = "" + (bar15 * 100).ToString("0.0")  +  "%";
		PercentChap6Mode1.text = "" + (bar16 * 100).ToString("0.0")  +  "%";
		PercentChap6Mode2.text = "" + (bar17 * 100).ToString("0.0")  +  "%";
		PercentChap6Mode3.text = "" + (bar18 * 100).ToString("0.0")  +  "%";
		PercentChap0Mode1.text = "" + (bar19 * 100).ToString("0.0")  +  "%";
		PercentChap0Mode2.text = "" + (bar20 * 100).ToString("0.0")  +  "%";
		PercentChap0Mode3.text = "" + (bar21 * 100).ToString("0.0")  +  "%";


		//第x章圖百分比===========================================
		BarChap1Mode1.sizeDelta = new Vector2(500 * bar1, 20);
		BarChap1Mode2.sizeDelta = new Vector2(500 * bar2, 20);
		BarChap1Mode3.sizeDelta = new Vector2(500 * bar3, 20);
		BarChap2Mode1.sizeDelta = new Vector2(500 * bar4, 20);
		BarChap2Mode2.sizeDelta = new Vector2(500 * bar5, 20);
		BarChap2Mode3.sizeDelta = new Vector2(500 * bar6, 20);
		BarChap3Mode1.sizeDelta = new Vector2(500 * bar7, 20);
		BarChap3Mode2.sizeDelta = new Vector2(500 * bar8, 20);
		BarChap3Mode3.sizeDelta = new Vector2(500 * bar9, 20);
		BarChap4Mode1.sizeDelta = new Vector2(500 * bar10, 20);
		BarChap4Mode2.sizeDelta = new Vector2(500 * bar11, 20);
		BarChap4Mode3.sizeDelta = new Vector2(500 * bar12, 20);
		BarChap5Mode1.sizeDelta = new Vector2(500 * bar13, 20);
		BarChap5Mode2.sizeDelta = new Vector2(500 * bar14, 20);
		BarChap5Mode3.sizeDelta = new Vector2(500 * bar15, 20);
		BarChap6Mode1.sizeDelta = new Vector2(500 * bar16, 20);
		BarChap6Mode2.sizeDelta = new Vector2(500 * bar17, 20);
		BarChap6Mode3.sizeDelta = new Vector2(500 * bar18, 20);
		BarChap0Mode1.sizeDelta = new Vector2(500 * bar19, 20);
		BarChap0Mode2.sizeDelta = new Vector2(500 * bar20, 20);
		BarChap0Mode3.sizeDelta = new Vector2(500 * bar21, 20);
	}

    /// <summary>
    /// Both settings default to 1 when the key is missing, so only a stored 0 mutes a channel; any
    /// other stored value gives full volume.
    /// </summary>
    void AudioPlayerSet()
    {
        //先設定BGM跟SE聲音
        //如果裝置中的setting_BG是0
        if (PlayerPrefs.GetInt("setting_BG", 1) == 0)
        {
            BG_AudioPlayer.volume = 0;
        }
        else
        {
            BG_AudioPlayer.volume = 1;
        }
        //如果裝置中的setting_SE是0
        if (PlayerPrefs.GetInt("setting_SE", 1) == 0)
        {
            SE_AudioPlayer.volume = 0;
        }
        else
        {
            SE_AudioPlayer.volume = 1;
        }
    }
	
	//根據選擇的語言片面顯示訊息
	void LanguageSet(){
		// Only CN replaces these labels; any other language keeps the texts already set in the
		// scene. The cloud strings come from fixed indices 0 to 9 of UITextData.UITextCN, and
		// index 0 serves both the button and the panel title.
		if (GameData.UserLanguage == "CN") {
			ChangeFaceTitle1.text = "一般头像";
			ChangeFaceTitle2.text = "特殊头像";
			ChangeFaceTitle2_2.text = "\u300a 使用猫金\u200b\u200B币兑换 \u300b";

			Chapter1Name.text = "四级常考单词①";
			Chapter2Name.text = "四级常考单词②";
			Chapter3Name.text = "六级常考单词①";
			Chapter4Name.text = "六级常考单词②";
			Chapter5Name.text = "托业常考单词";
			Chapter6Name.text = "托福常考单词";
			Chapter0Name.text = "常用短语";

			CloudBtnTitle.text = UITextData.UITextCN[0];
			CloudUITitle.text = UITextData.UITextCN[0];
			CloudContent0.text = UITextData.UITextCN[1];
			CloudContent.text = UITextData.UITextCN[2];
			CloudISure.text = UITextData.UITextCN[3];
			CloudDoubleCheck.text = UITextData.UITextCN[4];
			CloudAttention.text = UITextData.UITextCN[5];
			CloudYES.text = UITextData.UITextCN[6];
			CloudNO.text = UITextData.UITextCN[7];
			CloudProgress.text = UITextData.UITextCN[8];
			CloudFin.text = UITextData.UITextCN[9];
		}
	}

	//=======================雲端存檔======================
	//切換成打開雲端介面
	public void OpenCloudView(){
		// Opening the cloud panel always starts on the attention subview, with the start and
		// progress subviews hidden.
		if (MyProcess == Process.Standby) {
			//播放音效
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/E022"));
			CloudDataView.SetActive (true);
			CloudStartView.SetActive (false);
			CloudProgressView.SetActive (false);
			CloudAttentionView.SetActive (true);
		}
	}

	//打開雲端介面
	public void OpenCloudStartView(){
		//只有standby模式才能打開雲端介面
		if (MyProcess == Process.Standby) {
			// Moves from the attention subview to the start subview inside the panel that is
			// already open.
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Jump"));
			CloudAttentionView.SetActive (false);
			CloudProgressView.SetActive (false);
			CloudStartView.SetActive (true);
		}
	}

	//切換到進度畫面
	public void OpenProgressView(){
		// This handler is not gated on Standby, so it switches to the progress subview in any
		// state.
		CloudProgressView.SetActive (true);
		CloudAttentionView.SetActive (false);
		CloudStartView.SetActive (false);
	}

	//關閉雲端介面
	public void CloseCloudView(){
		//只有standby模式才能關閉雲端介面
		if (MyProcess == Process.Standby) {
			// Hides the panel and its start and progress subviews; OpenCloudView re-selects the
			// attention subview on the next open.
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Back"));
			CloudDataView.SetActive (false);
			CloudStartView.SetActive (false);
			CloudProgressView.SetActive (false);
		}
	}

	//更新方法
	void Update(){
		//按下返回鍵
        if (Input.GetKeyDown(KeyCode.Escape) && MyProcess == Process.Standby) {
			// The back key leaves the scene only in Standby, so it does nothing during the
			// fade-in, during name entry or while an exit is already under way.
			Exit();
		}
	}

	//改名稱的確認按鈕
	public void SureChangeName(){
		// Charges 500 coins from Money; a missing key reads 0 and counts as too few. If the player
		// can pay, the label and RoleName must be written before closeEnterName, which clears
		// EnterName. Example: 800 coins leaves 300. closeEnterName runs on both paths and returns
		// MyProcess to Standby.
		MyProcess = Process.wait;
		if (PlayerPrefs.GetInt ("Money") >= 500) {
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/spend_coin"));
			PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") - 500);
			SetMoney ();
			UserName.text = EnterName;
			if (GameData.UserLanguage == "CN") {
				messageBox.ShowBox_AutoClose ("修改成功！");
			} else {
				messageBox.ShowBox_AutoClose ("修改成功！");
			}
			PlayerPrefs.SetString ("RoleName", EnterName);
		} else {
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/meowTalk"));
			if (GameData.UserLanguage == "CN") {
				messageBox.ShowBox_AutoClose ("猫金币不足！");
			} else {
				messageBox.ShowBox_AutoClose ("貓金幣不足！");
			}
		}
		closeEnterName ();
	}


	//名稱初始化
	string EnterName = "";

//==================按鈕相關=======================
    //換頭像
    public void TabChangeFace()
    {
        // Picker buttons are built only on the first open; later opens just move the selection
        // frame over the saved RoleId.
        if (MyProcess == Process.Standby)
        {
            Player_SE.PlayOneShot(Delete);
            //根據判斷要不要初始化變數
            if (!IfCreateFaceBtn)
            {
                CreatFaceUI();
            }
            SetFaceBoardPos();
            ChangeFaceView.SetActive(true);
        }
    }
	//設定白色框框在預設頭像的位置上
	void SetFaceBoardPos(){
		// FaceButtonList is filled in ButtonNum order 0 to 35, so the saved RoleId indexes its own
		// button directly, and a missing key selects button 0. Reparenting keeps the frame's world
		// position and lets it scroll with the buttons.
		faceSlectBoard.transform.position = FaceButtonList[PlayerPrefs.GetInt ("RoleId", 0)].GetComponent<Transform>().position;
		faceSlectBoard.transform.SetParent (FaceUIScrollContent);
	}

	//創造頭像的UI
    void CreatFaceUI()
    {
		print("開始創建頭像....");
        // The grid has four columns 118 units apart and rows 140 units apart, counted down from
        // the top-left StartPos.
        Vector2 StartPos = new Vector2(-180f, 598f);

        //加載固定頭像介面
        for (int i = 1; i <= 12; i++)
        {
            //創建Object
            GameObject go = Instantiate(FaceBtnPrefab);
            //設定UI上面按鈕的物件為ChangeFace的子物建
            go.transform.SetParent(FaceUIScrollContent);
            //計算頭像的位置
            int X = (i - 1) % 4;
            // Example: i = 6 gives X = 1 and Y = 1, so the button lands at (-62, 458).
            int Y = (i - 1) / 4;
            //調整物件顯示跟隱藏
            go.GetComponent<UI_FaceButton>().Price.SetActive(false);
            go.transform.localPosition = StartPos + new Vector2(X * 118, Y * -140);
            go.GetComponent<Image>().sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_" + (i - 1));
            go.GetComponent<UI_FaceButton>().ButtonNum = i - 1;
            // Each button raises OnFaceBtn with itself, and the handler reads its ButtonNum to
            // decide between switching and buying.
            go.GetComponent<UI_FaceButton>().OnFaceBtn += OnFaceBtn;
            FaceButtonList.Add(go);
        }

        //加載商店頭像介面
        for (int i = 13; i <= 36; i++)
        {
            GameObject go = Instantiate(FaceBtnPrefab);
            go.transform.SetParent(FaceUIScrollContent);
            int X = (i - 1) % 4;
            int Y = (i - 1) / 4;
            // Shop rows continue the same grid below the free rows with an extra 130-unit gap. For
            // example, i = 13 gives X = 0 and Y = 3, which places the button at (-180, 48).
            go.transform.localPosition = StartPos + new Vector2(X * 118, Y * -140 - 130);

            // Shop avatar i counts as unlocked when the key FaceSP plus i is non-zero; a missing
            // key reads 0 and shows the lock sprite and the price. RoleIconLockSprite and
            // FacePrice are both indexed from 0 at i = 13, so each needs 24 entries.
            if (PlayerPrefs.GetInt("FaceSP" + i) == 0)
            {
                go.GetComponent<Image>().sprite = RoleIconLockSprite[i - 13];
                go.GetComponent<UI_FaceButton>().Price.GetComponent<Text>().text = "" + FacePrice[i - 13];
            }
            else
            {
                go.GetComponent<Image>().sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_" + (i - 1));
                go.GetComponent<UI_FaceButton>().Price.SetActive(false);
            }
            go.GetComponent<UI_FaceButton>().ButtonNum = i - 1;
			//增加觸發事件
            go.GetComponent<UI_FaceButton>().OnFaceBtn += OnFaceBtn;
            FaceButtonList.Add(go);
            IfCreateFaceBtn = true;
        }
    }


    //按鈕觸發之後
    void OnFaceBtn(UI_FaceButton FaceBtn)
    {
        // There are three outcomes. ButtonNum 0 to 11 switches at once. A shop avatar whose FaceSP
        // key (ButtonNum plus 1) is 0 starts a purchase. Any other shop avatar is already owned
        // and switches like a free one. Example: ButtonNum 14 checks FaceSP15 and costs
        // FacePrice[2], which is 6000.
        if (MyProcess == Process.Standby) {
            //判斷要不要購買頭像
            //小於12可以直接更換
            //從13開始就要判斷有無解鎖
            if (FaceBtn.ButtonNum < 12) {
                //改變頭像
                Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));
                PlayerPrefs.SetInt("RoleId", FaceBtn.ButtonNum);
                PlayerPrefs.Save();
                print("按下" + FaceBtn.ButtonNum);
                // SetFaceBoardPos reads RoleId, so it must follow the SetInt above for the frame
                // to move to the new choice; the frame is then reparented under TempBoard before
                // the picker is hidden.
                SetFaceBoardPos();
                UserFace.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_" + FaceBtn.ButtonNum);
                faceSlectBoard.transform.SetParent(TempBoard);
                if (GameData.UserLanguage == "CN") {
                    messageBox.ShowBox_AutoClose("更换头像成功！", 0.5f);
                } else {
                    messageBox.ShowBox_AutoClose("更換頭像成功！", 0.5f);
                }
                // Start loads the profile image from GameData.UserFaceNum, so it is kept in step
                // with RoleId here.
                GameData.UserFaceNum = FaceBtn.ButtonNum;
                ChangeFaceView.SetActive(false);
            } else if (PlayerPrefs.GetInt("FaceSP" + (FaceBtn.ButtonNum + 1)) == 0) {
                //開始購買
                print("頭像號碼=FaceSP" + (FaceBtn.ButtonNum + 1));	//取得頭像的號碼
                print("Price=" + FacePrice[FaceBtn.ButtonNum - 12]);	//尋找頭像對應的值
                //判斷有無足夠的貓幣數量購買
                if (PlayerPrefs.GetInt("Money") >= FacePrice[FaceBtn.ButtonNum - 12]) {
                    Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Jump"));
                    curItem = FaceBtn.ButtonNum;
                    //詢問玩家要不要購買對應的頭像
                    if (GameData.UserLanguage == "CN") {
                        // ShowBox_NotClose keeps the question on screen while the Yes/No view is
                        // shown; FaceTapNO closes it explicitly.
                        messageBox.ShowBox_NotClose("是否使用" + FacePrice[FaceBtn.ButtonNum - 12] + "猫金币购买此头像？");
                    } else {
                        messageBox.ShowBox_NotClose("是否使用" + FacePrice[FaceBtn.ButtonNum - 12] + "貓金幣購買此頭像？");
                    }
                    YesNoFaceView.SetActive(true);
                } else {
                    Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/meowTalk"));
                    //跳出提示
                    if (GameData.UserLanguage == "CN") {
                        messageBox.ShowBox_AutoClose("猫金币不足！");
                    } else {
                        messageBox.ShowBox_AutoClose("貓金幣不足！");
                    }
                }
            } else {
                //解鎖後
                Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));
                // Owned shop avatars take the same switching steps as the free ones.
                PlayerPrefs.SetInt("RoleId", FaceBtn.ButtonNum);
                print("按下" + FaceBtn.ButtonNum);
                SetFaceBoardPos();
                UserFace.sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_" + FaceBtn.ButtonNum);
                faceSlectBoard.transform.SetParent(TempBoard);
                if (GameData.UserLanguage == "CN") {
                    messageBox.ShowBox_AutoClose("更换头像成功！", 0.5f);
                } else {
                    messageBox.ShowBox_AutoClose("更換頭像成功！", 0.5f);
                }
                GameData.UserFaceNum = FaceBtn.ButtonNum;
                ChangeFaceView.SetActive(false);
            }
        }
    }

    //YES按鈕，購買商店頭像
    public void FaceTapYes()
    {
        // Pays for the avatar OnFaceBtn stored in curItem, so this must only run after that method
        // has opened the Yes/No view. Example: curItem 14 deducts FacePrice[2] = 6000 and sets
        // FaceSP15 to 1, so the next tap on that button takes the owned branch.
        Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/spend_coin"));
		PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - FacePrice[curItem - 12]);
        PlayerPrefs.SetInt("FaceSP" + (curItem + 1), 1);
        SetMoney();
        // Swaps the lock sprite for the real avatar and hides the price. The avatar is bought but
        // not equipped, because RoleId is left unchanged.
        FaceButtonList[curItem].GetComponent<Image>().sprite = Resources.Load<Sprite>("LoadImage/AllFace/Face_" + curItem);
        FaceButtonList[curItem].GetComponent<UI_FaceButton>().Price.SetActive(false);
        PlayerPrefs.Save();
        YesNoFaceView.SetActive(false);

        if (GameData.UserLanguage == "CN")
        {
            messageBox.ShowBox_AutoClose("购买成功！", 0.5f);
        }
        else
        {
            messageBox.ShowBox_AutoClose("購買成功！", 0.5f);
        }
    }
    //NO按鈕
    public void FaceTapNO()
    {
        // Closes the box opened by ShowBox_NotClose, since that box does not close itself; no
        // coins or keys change.
        Player_SE.PlayOneShot(Delete);
        messageBox.CloseBox();
        YesNoFaceView.SetActive(false);
    }

    //設定錢跟貓的特效
    void SetMoney()
    {
        // Turning the coin display off and on makes Unity run its disable and enable callbacks
        // again, which restarts any effect it plays on enable, before the new balance is written.
        Money2.SetActive(false);
        Money2.SetActive(true);
        Money2.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Money", 0);
    }

    //關閉更換頭像視窗
    public void CloseChangeFace()
    {
        // wait and Standby are set within one call, so no other handler runs between them. Hiding
        // the Yes/No view as well abandons any pending purchase.
        if (MyProcess == Process.Standby)
        {
            MyProcess = Process.wait;
            Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Back"));
            YesNoFaceView.SetActive(false);
            ChangeFaceView.SetActive(false);
            MyProcess = Process.Standby;
        }

    }
	

	//=======================更改名稱與UID======================
	//打開輸入鍵盤
	public void OpenKeyPad(){
		// Entering ChangeName blocks every Standby-gated handler, including the back key, until
		// closeEnterName restores Standby.
		if (MyProcess == Process.Standby) {
			HintFinger.SetActive (true);
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Jump"));
			EnterNameView.SetActive (true);
			InputNameField.SetActive (true);
			MyProcess = Process.ChangeName;
		}

	}
	//關閉輸入欄位
	public void closeEnterName(){
		// Called at the end of SureChangeName on both paths. Clearing EnterName and the field
		// makes the next entry start empty, and the method ends in Standby whatever the prior
		// state was.
		MyProcess = Process.wait;
		Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Back"));
		EnterNameView.SetActive (false);
		InputNameField.SetActive (false);
		EnterName = "";
		NameInputField.text = "";
		MyProcess = Process.Standby;
	}

	//更新輸入欄位的地方
	public void InputTextUpdate(){
		//隱藏手指提示
		HintFinger.SetActive (false);
		// The first edit hides the hint finger. The OK button is usable only for names of two or
		// more characters: "A" leaves it disabled with both images tinted 0.3 grey, while "Al"
		// restores full white.
		EnterName = NameInputField.text;

		//判斷是否要關閉OK按鈕
		if (EnterName.Length >= 2) {
			btn_OK.interactable = true;
			BtnOKImage.color =  new Color (1, 1, 1, 1);
			OKImage.color =  new Color (1, 1, 1, 1);
		} else {
			btn_OK.interactable = false;
			BtnOKImage.color =  new Color (0.3f, 0.3f, 0.3f, 1);
			OKImage.color =  new Color (0.3f, 0.3f, 0.3f, 1);
		}
	}



	//==============================回上頁場景==========================
	//回上頁
	public void Exit(){
		// Switching to wait before the coroutine starts means a second tap or back press cannot
		// start ExitScene twice.
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			StartCoroutine ("ExitScene");
		}
	}

	//改場景
	IEnumerator InScene(){
		// The camera fades in from full cover over 0.2 seconds. Input opens 0.3 seconds after
		// start, just after the fade ends; until then MyProcess stays at its default, Ready.
		iTween.CameraFadeAdd ();
		iTween.CameraFadeFrom (1, 0.2f);
		yield return new WaitForSeconds (0.3f);
		MyProcess = Process.Standby;
	}

	/// <summary>
	/// Fades to full cover over 0.2 seconds and loads Scene_Menu once the fade is done. MyProcess
	/// stays at wait, so no input is handled in the meantime.
	/// </summary>
	IEnumerator ExitScene(){
		Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Back"));
		iTween.CameraFadeTo (1, 0.2f);
		yield return new WaitForSeconds (0.2f);
		SceneManager.LoadScene ("Scene_Menu");
	}

	
}
