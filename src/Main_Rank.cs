/*
 * Shows an online leaderboard with two pages: total stars (page 1) and the limit challenge (page
 * 4). On start the scene creates or updates the player's row in the Parse class "ParseRank". It
 * then downloads the top 100 rows and counts the rows that beat the player for one page. Two
 * counters gate the next step until both downloads finish. Rank bars are made 20 at a time as the
 * list is scrolled down, and are refilled in place when the page changes. A 7-second timer shows
 * an error if loading takes too long.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Parse;
using System;
using System.Threading.Tasks;

public class Main_Rank : MonoBehaviour
{
	//**********遊戲流程用變數**********
	private Process MyProcess;

	/// <summary>
	/// Scene state: Standby is set once the fade-in ends, and only then do the back button and the
	/// Escape key work; wait is set when exiting so a second exit cannot start.
	/// </summary>
	public enum Process
	{
		Ready, Standby, wait
	}

	/// <summary>
	/// Indexed by the integer "Face" field of each downloaded row, which is uploaded from
	/// PlayerPrefs "RoleId", so every stored value must be a valid index here.
	/// </summary>
	public Sprite[] FaceSprite;
	public GameObject ButtonPageMode1;		//分頁一按鈕
	public GameObject ButtonPageMode4;		//分頁四按鈕
	public Text myNum;						//自己名次
	public Text myScore;					//自己分數
	public GameObject ErrorExitButton;		//無法連線時離開按鈕
	/// <summary>
	/// Indexes 0–2 are given to the bars for ranks 1–3, and CleanOldMyRankBG uses index 3 for any
	/// other rank.
	/// </summary>
	public Sprite[] BarBGSprite;			//RankBar的背景 自己[1],前三名[3]
	
	//**********BG與SE**********
	private int OldPage = 0;				//舊的頁數
	/// <summary>
	/// Picks which downloaded list CreatTo40–CreatTo100 read from (1 or 4); OldPage records the
	/// page whose own-rank highlight CleanOldMyRankBG restores.
	/// </summary>
	private int NewPage = 0;				//新的頁數

	public AudioSource Player_BG;			//BGM撥放器
	public AudioSource Player_SE;			//音效撥放器
	public AudioClip RankChange;			//分頁SE
	public AudioClip Back;					//返回主選單SE

	public MessageBox messageBox;
	public RectTransform RankContent;		//Panel
	public GameObject RankItemPrefab;		//RankingBar預置物
	/// <summary>
	/// Bars are only ever added, never destroyed, so index i always holds rank i+1 and is reused by
	/// whichever page is shown.
	/// </summary>
	private List<UI_RankBarItem> RankBarItems = new List<UI_RankBarItem>();	//存放產生出的Prefab
	/// <summary>
	/// Rows are appended to these lists and never cleared until the scene exits, so each list is
	/// downloaded only once per visit (see CheckDone1/CheckDone4).
	/// </summary>
	public List<ParseObject> ParseList_Mode1 = new List<ParseObject> ();
	public List<ParseObject> ParseList_Mode4 = new List<ParseObject> ();
	private List<ParseObject> ParseList_Test = new List<ParseObject> ();	//測試用
	/// <summary>
	/// Own ranks are 1 plus the number of rows with a strictly higher score, so tied players share
	/// a rank.
	/// </summary>
	private int MyRankMode1 = 0;
	private int MyRankMode4 = 0;
	public Text TitleText1;					//分頁一標題
	public Text TitleText2;					//分頁四標題
	private Color ColorON = new Color(1, 1, 1, 1);
	private Color ColorOFF = new Color(0.7f, 0.7f, 0.7f, 1);

	/// <summary>
	/// Counts finished downloads for a page: the top-100 query and the own-rank count each add 1,
	/// so 2 means the page's data is complete and can be reused without another query.
	/// </summary>
	private int CheckDone1 = 0;				//確認下載完成
	private int CheckDone4 = 0;				//確認下載完成
	public GameObject ParseOB;
	public GameObject RankCanvas;			//清單區Canvas
	/// <summary>
	/// Each flag is set once its block of 20 bars exists; together they tell
	/// UpdatePage1/UpdatePage4 how many bars to refill.
	/// </summary>
	private bool CheckCreatTo20 = false;
	private bool CheckCreatTo40 = false;
	private bool CheckCreatTo60 = false;
	private bool CheckCreatTo80 = false;
	private bool CheckCreatTo100 = false;
	
	public Scrollbar ScrollBarValue;		//滾動條數值
	/// <summary>
	/// Uploaded as the row's "Star" field and also shown as the player's own score on page 1.
	/// </summary>
	private int UserTotalStar = 0;
	/// <summary>
	/// Uploaded as the row's "Mode1" field.
	/// </summary>
	private int UserCheckNum1 = 0;

	public Image UserFace;
	public Text UserNameNew;
	public Transform LCat;
	public Transform AllItem;
	public Transform OldRankBtn;
	public Transform HisRank;

	// Use this for initialization
	void Start ()
	{
		//開場特效
		StartCoroutine(InScene());
		//資料擷取想定時間物件
		BlockWait ();
		// OverTime is started by name so it can later be stopped with StopCoroutine("OverTime")
		// when the downloads finish or the player leaves.
		StartCoroutine ("OverTime");

		AudioVolumeSet ();
		LanguageSet ();
		UIInitialize ();

		//計算玩家使用者星數
		CountAllScore.CountAllStarPageGame ();
		// Adds the star totals from each mode, after CountAllStarPageGame has updated the
		// page-game total; the next statement sums the last-stage values of chapters 0–6 in modes
		// 1, 2 and 4 plus bought missions, and any missing PlayerPrefs key counts as 0.
		UserTotalStar = CountAllScore.AllGetStar + CountAllScore.AllGetStarMode2 + CountAllScore.AllGetStarMode3 + CountAllScore.AllGetStarMission + CountAllScore.AllStarPageGame;

		//計算玩家闖關數
		UserCheckNum1 =
			PlayerPrefs.GetInt ("Chapter0Mode1LastStage")
		+ PlayerPrefs.GetInt ("Chapter1Mode1LastStage")
		+ PlayerPrefs.GetInt ("Chapter2Mode1LastStage")
		+ PlayerPrefs.GetInt ("Chapter3Mode1LastStage")
		+ PlayerPrefs.GetInt ("Chapter4Mode1LastStage")
		+ PlayerPrefs.GetInt ("Chapter5Mode1LastStage")
		+ PlayerPrefs.GetInt ("Chapter6Mode1LastStage")
		+ PlayerPrefs.GetInt ("Chapter0Mode2LastStage")
		+ PlayerPrefs.GetInt ("Chapter1Mode2LastStage")
		+ PlayerPrefs.GetInt ("Chapter2Mode2LastStage")
		+ PlayerPrefs.GetInt ("Chapter3Mode2LastStage")
		+ PlayerPrefs.GetInt ("Chapter4Mode2LastStage")
		+ PlayerPrefs.GetInt ("Chapter5Mode2LastStage")
		+ PlayerPrefs.GetInt ("Chapter6Mode2LastStage")
		+ PlayerPrefs.GetInt ("Chapter0Mode4LastStage")
		+ PlayerPrefs.GetInt ("Chapter1Mode4LastStage")
		+ PlayerPrefs.GetInt ("Chapter2Mode4LastStage")
		+ PlayerPrefs.GetInt ("Chapter3Mode4LastStage")
		+ PlayerPrefs.GetInt ("Chapter4Mode4LastStage")
		+ PlayerPrefs.GetInt ("Chapter5Mode4LastStage")
		+ PlayerPrefs.GetInt ("Chapter6Mode4LastStage")
		+ PlayerPrefs.GetInt("NewMissionBoughtNum");


		//檢查網路狀態
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			messageBox.ShowBox("網路連線異常，請稍候再試!");
			ErrorExitButton.SetActive (true);
		}
		else
		{
			print("有連線，檢查此玩家是否曾建立帳號...");

			// With no stored ParseID a new row is created and its id saved; otherwise the existing
			// row is overwritten. Both paths then start the downloads for the page chosen by
			// GameData.ChanllengeToRank.
			if(PlayerPrefs.GetString("ParseID")==string.Empty)
			{
				print("無ParseID,新建立...");
				StartCoroutine(NewSignUp());
			}
			else
			{
				print("有ParseID:"+PlayerPrefs.GetString("ParseID") + ",上傳更新玩家資料...");
				StartCoroutine(UpdateData());
			}

		}

		UserFace.sprite=Resources.Load<Sprite>("LoadImage/AllFace/Face_"+GameData.UserFaceNum);
		UserNameNew.text=PlayerPrefs.GetString("RoleName");

		Debug.Log ("UserTotalStar=" + UserTotalStar);
		Debug.Log ("UserCheckNum1=" + UserCheckNum1);

		// A value of 1 puts the scroll list at its top, which is what the thresholds in Update
		// assume.
		ScrollBarValue.value=1;
	}

	private void UIInitialize()
	{
		// On screens taller than a 1.84 aspect ratio, moves and rescales a few UI pieces to fit.
		if(GameData.UserScreenRatio >1.84f)
		{
			LCat.localPosition = new Vector2(-202f,-620f);
			OldRankBtn.localPosition = new Vector2(210f,73f);
			AllItem.localScale = new Vector2(0.94f,0.94f);
			HisRank.localScale = new Vector2(1.05f,1.05f);
			Debug.Log("長比例螢幕適配!");
		}

	}

	/// <summary>
	/// Scroll value runs from 1 at the top to 0 at the bottom. Crossing 0.87, 0.66, 0.44 and 0.22
	/// adds ranks 21–40, 41–60, 61–80 and 81–100. The checks run in ascending order, so a fast
	/// scroll past several thresholds in one frame still builds the blocks in sequence.
	/// </summary>
	void Update()
	{
		//可視範圍為20個bar,接下來的範圍要增添
		if(ScrollBarValue.value < 0.87f && !CheckCreatTo40)
		{
			CreatTo40();
		}

		if(ScrollBarValue.value < 0.66f && !CheckCreatTo60)
		{
			CreatTo60();
		}
		
		if(ScrollBarValue.value < 0.44f && !CheckCreatTo80)
		{
			CreatTo80();
		}

		if(ScrollBarValue.value < 0.22f && !CheckCreatTo100)
		{
			CreatTo100();
		}

		// The Standby check blocks Escape during the fade-in and after an exit has started.
		if(Input.GetKeyDown(KeyCode.Escape) && MyProcess == Process.Standby)
		{
			tapBack ();
		}
	}

	/// <summary>
	/// Only "CN" gets simplified Chinese titles; every other language value uses traditional
	/// Chinese.
	/// </summary>
	void LanguageSet()
	{
		if(GameData.UserLanguage == "CN")
		{
			TitleText1.text="总星数";
			TitleText2.text="极限挑战";
		}
		else
		{
			TitleText1.text="總星數";
			TitleText2.text="極限挑戰";
		}
	}

	//音量設定
	private void AudioVolumeSet()
	{
		// A missing setting defaults to 1, so sound is on unless it was set to 0.
		if(PlayerPrefs.GetInt("setting_BG",1)==0)
		{
			Player_BG.volume=0;
		}
		else
		{
			Player_BG.volume=1;
		}
		
		if(PlayerPrefs.GetInt("setting_SE",1)==0)
		{
			Player_SE.volume=0;
		}
		else
		{
			Player_SE.volume=1;
		}
	}

	//創建到40
	private void CreatTo40()
	{
		// Adds bars for ranks 21–40 from the list of the current page. It stops early if that list
		// has fewer rows, so with 25 rows only ranks 21–25 are made.
		print ("創建到40");
		CheckCreatTo40 = true;
		for (int i = 20; i < 40 && i < (NewPage == 1 ? ParseList_Mode1 : ParseList_Mode4).Count; i++)
		{
			GameObject rankItem = Instantiate (RankItemPrefab) as GameObject;
			rankItem.transform.SetParent (RankContent,false);
			// Bars are stacked 114 units apart from y = 5790, so rank 1 (i=0) sits at 5790, rank
			// 21 (i=20) at 3510 and rank 100 (i=99) at -5496.
			rankItem.transform.localPosition = new Vector3 (2f, (5790 - i * 114), 0f);
			rankItem.GetComponent<UI_RankBarItem> ().RankNum.text = "" + (i + 1);

			switch (NewPage)
			{
				case 1:
					// Page 1 bars show the "Star" field and page 4 bars show "Limit2"; with any
					// other NewPage the bar keeps only its rank number.
					rankItem.GetComponent<UI_RankBarItem> ().playerFace.sprite = FaceSprite [ParseList_Mode1 [i].Get<int> ("Face")];
					rankItem.GetComponent<UI_RankBarItem> ().playerName.text = ParseList_Mode1 [i].Get<string> ("Name");
					rankItem.GetComponent<UI_RankBarItem> ().playerScore.text = "" + ParseList_Mode1 [i].Get<int> ("Star");
					break;
				case 4:
					rankItem.GetComponent<UI_RankBarItem> ().playerFace.sprite = FaceSprite [ParseList_Mode4 [i].Get<int> ("Face")];
					rankItem.GetComponent<UI_RankBarItem> ().playerName.text = ParseList_Mode4 [i].Get<string> ("Name");
					rankItem.GetComponent<UI_RankBarItem> ().playerScore.text = "" + ParseList_Mode4 [i].Get<int> ("Limit2");
					break;
			}

			RankBarItems.Add (rankItem.GetComponent<UI_RankBarItem> ());
		}
	}
	//創建到60
	private void CreatTo60()
	{
		print ("創建到60");
		// Same as CreatTo40 for ranks 41–60.
		CheckCreatTo60 = true;
		for (int i = 40; i < 60 && i < (NewPage == 1 ? ParseList_Mode1 : ParseList_Mode4).Count; i++)
		{
			GameObject rankItem = Instantiate (RankItemPrefab) as GameObject;
			rankItem.transform.SetParent (RankContent,false);
			rankItem.transform.localPosition = new Vector3 (2f, (5790 - i * 114), 0f);
	
			rankItem.GetComponent<UI_RankBarItem> ().RankNum.text = "" + (i + 1);

			switch (NewPage)
			{
				case 1:
					rankItem.GetComponent<UI_RankBarItem> ().playerFace.sprite = FaceSprite [ParseList_Mode1 [i].Get<int> ("Face")];
					rankItem.GetComponent<UI_RankBarItem> ().playerName.text = ParseList_Mode1 [i].Get<string> ("Name");
					rankItem.GetComponent<UI_RankBarItem> ().playerScore.text = "" + ParseList_Mode1 [i].Get<int> ("Star");
					break;
				case 4:
					rankItem.GetComponent<UI_RankBarItem> ().playerFace.sprite = FaceSprite [ParseList_Mode4 [i].Get<int> ("Face")];
					rankItem.GetComponent<UI_RankBarItem> ().playerName.text = ParseList_Mode4 [i].Get<string> ("Name");
					rankItem.GetComponent<UI_RankBarItem> ().playerScore.text = "" + ParseList_Mode4 [i].Get<int> ("Limit2");
					break;
			}

			RankBarItems.Add (rankItem.GetComponent<UI_RankBarItem> ());
		}
	}
	//創建到80
	private void CreatTo80()
	{
		print ("創建到80");
		// Same as CreatTo40 for ranks 61–80.
		CheckCreatTo80 = true;
		for (int i = 60; i < 80 && i < (NewPage == 1 ? ParseList_Mode1 : ParseList_Mode4).Count; i++)
		{
			GameObject rankItem = Instantiate (RankItemPrefab) as GameObject;
			rankItem.transform.SetParent (RankContent,false);
			rankItem.transform.localPosition = new Vector3 (2f, (5790 - i * 114), 0f);
	
			rankItem.GetComponent<UI_RankBarItem> ().RankNum.text = "" + (i + 1);

			switch (NewPage)
			{
				case 1:
					rankItem.GetComponent<UI_RankBarItem> ().playerFace.sprite = FaceSprite [ParseList_Mode1 [i].Get<int> ("Face")];
					rankItem.GetComponent<UI_RankBarItem> ().playerName.text = ParseList_Mode1 [i].Get<string> ("Name");
					rankItem.GetComponent<UI_RankBarItem> ().playerScore.text = "" + ParseList_Mode1 [i].Get<int> ("Star");
					break;
				case 4:
					rankItem.GetComponent<UI_RankBarItem> ().playerFace.sprite = FaceSprite [ParseList_Mode4 [i].Get<int> ("Face")];
					rankItem.GetComponent<UI_RankBarItem> ().playerName.text = ParseList_Mode4 [i].Get<string> ("Name");
					rankItem.GetComponent<UI_RankBarItem> ().playerScore.text = "" + ParseList_Mode4 [i].Get<int> ("Limit2");
					break;
			}

			RankBarItems.Add (rankItem.GetComponent<UI_RankBarItem> ());
		}

		CheckRankBG ();
	}
	//創建到100
	private void CreatTo100()
	{
		print ("創建到100");
		// Same as CreatTo40 for ranks 81–100.
		CheckCreatTo100 = true;
		for (int i = 80; i < 100 && i < (NewPage == 1 ? ParseList_Mode1 : ParseList_Mode4).Count; i++)
		{
			GameObject rankItem = Instantiate (RankItemPrefab) as GameObject;
			rankItem.transform.SetParent (RankContent,false);
			rankItem.transform.localPosition = new Vector3 (2f, (5790 - i * 114), 0f);
		
			rankItem.GetComponent<UI_RankBarItem> ().RankNum.text = "" + (i + 1);

			switch (NewPage)
			{
				case 1:
					rankItem.GetComponent<UI_RankBarItem> ().playerFace.sprite = FaceSprite [ParseList_Mode1 [i].Get<int> ("Face")];
					rankItem.GetComponent<UI_RankBarItem> ().playerName.text = ParseList_Mode1 [i].Get<string> ("Name");
					rankItem.GetComponent<UI_RankBarItem> ().playerScore.text = "" + ParseList_Mode1 [i].Get<int> ("Star");
					break;
				case 4:
					rankItem.GetComponent<UI_RankBarItem> ().playerFace.sprite = FaceSprite [ParseList_Mode4 [i].Get<int> ("Face")];
					rankItem.GetComponent<UI_RankBarItem> ().playerName.text = ParseList_Mode4 [i].Get<string> ("Name");
					rankItem.GetComponent<UI_RankBarItem> ().playerScore.text = "" + ParseList_Mode4 [i].Get<int> ("Limit2");
					break;
			}

			RankBarItems.Add (rankItem.GetComponent<UI_RankBarItem> ());
		}

		CheckRankBG ();
	}

	//創建清單列表
	private void CreatRankList()
	{
		print ("建立RankBar前20個元件......");

		// Set first, so the CheckIfAllDone coroutines refill the existing bars instead of building
		// a second first block.
		CheckCreatTo20 = true;

		// The first block is built from the page the scene was opened for, then both page markers
		// are set to it.
		if (GameData.ChanllengeToRank)
		{
			for (int i = 0; i < 20 && i < ParseList_Mode4.Count; i++)
			{
				GameObject rankItem = Instantiate (RankItemPrefab) as GameObject;
				rankItem.transform.SetParent (RankContent, false);
				rankItem.transform.localPosition = new Vector3 (2f, (5790 - i * 114), 0f);
			
				rankItem.GetComponent<UI_RankBarItem> ().RankNum.text = "" + (i + 1);
				rankItem.GetComponent<UI_RankBarItem> ().playerFace.sprite = FaceSprite [ParseList_Mode4 [i].Get<int>  ("Face")];
				rankItem.GetComponent<UI_RankBarItem> ().playerName.text = ParseList_Mode4 [i].Get<string> ("Name");
				rankItem.GetComponent<UI_RankBarItem> ().playerScore.text = "" + ParseList_Mode4 [i].Get<int> ("Limit2");
			
				RankBarItems.Add (rankItem.GetComponent<UI_RankBarItem> ());
			}

			// The top-three backgrounds are set only here, on first build; refills by
			// UpdatePage1/UpdatePage4 change face, name and score only.
			for (int i = 0; i < 3 && i < RankBarItems.Count; i++)
			{
				RankBarItems [i].BG.sprite = BarBGSprite [i];
			}

			OldPage = 4;
			NewPage = 4;

			//切換成極限挑戰鈕
			PageON4 ();
		}
		else
		{
			for (int i = 0; i < 20 && i < ParseList_Mode1.Count; i++)
			{
				GameObject rankItem = Instantiate (RankItemPrefab) as GameObject;
				rankItem.transform.SetParent (RankContent, false);
				rankItem.transform.localPosition = new Vector3 (2f, (5790 - i * 114), 0f);
			
				rankItem.GetComponent<UI_RankBarItem> ().RankNum.text = "" + (i + 1);
				rankItem.GetComponent<UI_RankBarItem> ().playerFace.sprite = FaceSprite [ParseList_Mode1 [i].Get<int> ("Face")];
				rankItem.GetComponent<UI_RankBarItem> ().playerName.text = ParseList_Mode1 [i].Get<string> ("Name");
				rankItem.GetComponent<UI_RankBarItem> ().playerScore.text = "" + ParseList_Mode1 [i].Get<int> ("Star");
			
				RankBarItems.Add (rankItem.GetComponent<UI_RankBarItem> ());
			}

			for (int i = 0; i < 3 && i < RankBarItems.Count; i++)
			{
				RankBarItems [i].BG.sprite = BarBGSprite [i];
			}

			OldPage = 1;
			NewPage = 1;
			//切換成"關卡星數"按鈕
			PageON1 ();
		}
	}

	//**********按鈕換為"開啟"狀態**********

	//切換成"關卡星數"按鈕
	private void PageON1()
	{
		//按鈕放大
		ButtonPageMode1.GetComponent<RectTransform> ().localScale = new Vector2 (1.1f, 1.1f);
		// The active tab is enlarged to 1.1 and drawn in ColorON, while the other tab is reset to
		// 1.0 and dimmed; PageON4 mirrors this.
		ButtonPageMode4.GetComponent<RectTransform> ().localScale = new Vector2 (1.0f, 1.0f);

		//亮度變化
		ButtonPageMode1.GetComponent<Image> ().color = ColorON;
		ButtonPageMode4.GetComponent<Image> ().color = ColorOFF;

		//文字亮度變化
		TitleText1.color = ColorON;
		TitleText2.color = ColorOFF;
	}

	//切換成"極限挑戰"按鈕
	private void PageON4()
	{
		
		//按鈕放大
		ButtonPageMode4.GetComponent<RectTransform>().localScale = new Vector2(1.1f,1.1f);
		ButtonPageMode1.GetComponent<RectTransform>().localScale = new Vector2(1.0f,1.0f);
		
		//亮度變化
		ButtonPageMode1.GetComponent<Image>().color = ColorOFF;
		ButtonPageMode4.GetComponent<Image>().color = ColorON;

		//文字亮度變化
		TitleText1.color = ColorOFF;
		TitleText2.color = ColorON;
	}

	//清除上次排名底圖
	private void CleanOldMyRankBG()
	{
		print ("清除上次排名底圖");
		// Only page 1 is handled. The bar at the player's old page-1 rank gets its normal
		// background back: BarBGSprite[rank-1] for ranks 1–3, otherwise BarBGSprite[3], and only
		// if a bar exists at that rank.
		switch (OldPage)
		{
			case 1:
				if (MyRankMode1 <= 100)
				{
					if (MyRankMode1 == 1)
					{
						RankBarItems [0].BG.sprite = BarBGSprite [0];
					}
					else if (MyRankMode1 == 2)
					{
						RankBarItems [1].BG.sprite = BarBGSprite [1];
					}
					else if (MyRankMode1 == 3)
					{
						RankBarItems [2].BG.sprite = BarBGSprite [2];
					}
					else
					{
						print ("RankBarItems.Count=" + RankBarItems.Count);
						if (RankBarItems.Count >= MyRankMode1)
						{
							RankBarItems [MyRankMode1 - 1].BG.sprite = BarBGSprite [3];
						}
					}
				}
				break;
		}
	}

	//更換分頁，1=關卡星數，4=極限挑戰
	public void rankPageChange(int page)
	{
		// Switches tabs. NewPage is set before anything else so later lazy bar creation reads the
		// new list. A page whose two downloads have already finished is refilled from the cached
		// rows; otherwise both queries are started behind a blocking message and the 7-second
		// timeout.
		Player_SE.PlayOneShot(RankChange);
		
		NewPage = page;

		//*****清除上一頁的最後名次背景色*****
		CleanOldMyRankBG ();

		//清單歸位
		ScrollBarValue.value = 1;

		switch(page)
		{
			case 1:
				PageON1();
        
				if(CheckDone1!=2)
				{
					//開始取得資料
					//擷取資料中
					BlockWait();
					StartCoroutine("OverTime");
					StartCoroutine(GetMode1Top100());
					StartCoroutine(GetMyRankMode1());
				}
				else
				{
					// OldPage is updated right away here; on the download path
					// CheckIfAllDone1/CheckIfAllDone4 update it when the data arrives.
					UpdatePage1();
					MyRankSet(page);
					OldPage = page;
				}
				break;
			case 4:
				PageON4();
        
				if(CheckDone4!=2)
				{
					//開始取得資料
					//擷取資料中
					BlockWait();
					StartCoroutine("OverTime");
					StartCoroutine(GetMode4Top100());
					StartCoroutine(GetMyRankMode4());
				}
				else
				{
					UpdatePage4();
					MyRankSet(page);
					OldPage = page;
				}
				break;
		}
	}

	//設定自己名次與分數
	private void MyRankSet(int page)
	{
		switch(page)
		{
			case 1:
			default:
			{
                if(MyRankMode1>1000)
                {
					myNum.text = "" + (MyRankMode1*3);
                }
                else
                {
					myNum.text = "" +MyRankMode1;
                }
				myScore.text = "" +UserTotalStar;
				break;
			}
			case 4:
			{
				if(MyRankMode4>1000)
				{
					myNum.text = "" + (MyRankMode4*3);
					// The shown limit-challenge rank is also saved to PlayerPrefs
					// "PLayerLimitRankNumber".
					PlayerPrefs.SetInt("PLayerLimitRankNumber",(MyRankMode4*3));
				}
				else
				{
					myNum.text = "" + MyRankMode4;
					PlayerPrefs.SetInt ("PLayerLimitRankNumber", MyRankMode4);
					
				}
				// The player's own limit-challenge score is read from local PlayerPrefs, not from
				// the server row.
				myScore.text = "" + PlayerPrefs.GetInt("LimitLevel2",0);
                break;
			}
		}
	}

	//新玩家(第一次登入遊戲) 
	IEnumerator NewSignUp()
	{
		//存玩家資料
		var myObject = new ParseObject ("ParseRank");

		// Fills a new "ParseRank" row with the player's name, face, star total, limit-challenge
		// level, stage count and break-time count.
		myObject ["Name"] = PlayerPrefs.GetString("RoleName");
		myObject ["Face"] = PlayerPrefs.GetInt("RoleId",0);


		myObject ["Star"] = UserTotalStar;
		myObject ["Limit2"] = PlayerPrefs.GetInt("LimitLevel2",0);
		myObject ["Mode1"] = UserCheckNum1;
		myObject ["Mode2"] = PlayerPrefs.GetInt("BreakTimeNum",0);

		// The coroutine polls the save task every 0.05 s so the frame loop is not blocked.
		// IsCompleted is also true for a faulted or canceled task, so the loop ends either way.
		Task t = myObject.SaveAsync();
		while(!t.IsCompleted)
		{
			yield return new WaitForSeconds(0.05f);
		} 
		
		//記錄ParseID
		print("註冊完成! ID為:" + myObject.ObjectId);
		// The server-assigned ObjectId is stored so later visits take the UpdateData path.
		PlayerPrefs.SetString("ParseID",myObject.ObjectId);
		
		PlayerPrefs.Save();
		
		
		if(GameData.ChanllengeToRank)
		{
			//下載極限挑戰前100名成績
			StartCoroutine(GetMode4Top100());
			StartCoroutine(GetMyRankMode4());
		}
		else
		{
			StartCoroutine(GetMode1Top100());
			StartCoroutine(GetMyRankMode1());
		}
	}
	
	//資料更新
	IEnumerator UpdateData()
	{

		// Builds a reference to the existing row by the saved id, so SaveAsync overwrites its
		// fields instead of inserting a new row.
		var myObject = ParseObject.CreateWithoutData("ParseRank",PlayerPrefs.GetString("ParseID"));
		
		myObject ["Name"] = PlayerPrefs.GetString("RoleName");
		myObject ["Face"] = PlayerPrefs.GetInt("RoleId",0);
		myObject ["Star"] = UserTotalStar;
		myObject ["Limit2"] = PlayerPrefs.GetInt("LimitLevel2",0);
		myObject ["Mode1"] = UserCheckNum1;
		myObject ["Mode2"] = PlayerPrefs.GetInt("BreakTimeNum",0);

		Task t = myObject.SaveAsync();
		while(!t.IsCompleted)
		{
			yield return new WaitForSeconds(0.05f);
		}
		print("更新完成!");

		if(GameData.ChanllengeToRank)
		{
			StartCoroutine(GetMode4Top100());
			StartCoroutine(GetMyRankMode4());
		}
		else
		{
			//下載模式1前100名成績
			StartCoroutine(GetMode1Top100());
			StartCoroutine(GetMyRankMode1());
		}
	}

	IEnumerator GetMode1Top100()
	{
		print("從Server取得前Mode1前100名成績....");

		// Ranks by "Star" descending and breaks ties by "Mode2" descending, keeping at most 100
		// rows.
		var query = ParseObject.GetQuery("ParseRank").OrderByDescending("Star").ThenByDescending("Mode2").Limit(100);
		Task<IEnumerable<ParseObject>> t = query.FindAsync();
		while(!t.IsCompleted) {
			yield return new WaitForSeconds(0.1f);
		}
		print("Mode1名次取得完成!存入List中...");
		foreach (var obj in t.Result) {
			ParseList_Mode1.Add (obj);
		}
		// Counts as one of the two page-1 downloads. CheckIfAllDone1 is started only here, so it
		// begins waiting after the list is filled.
		CheckDone1++;
		print("存入Mode1名次List完成!");
		StartCoroutine(CheckIfAllDone1());
	}

	IEnumerator GetMyRankMode1()
	{
		// Counts rows with more stars than the player; for example, 3 such rows give rank 4.
		var query = ParseObject.GetQuery("ParseRank").WhereGreaterThan("Star", UserTotalStar);
		Task<int> t = query.CountAsync();
		
		while(!t.IsCompleted) 
		{
			yield return new WaitForSeconds(0.1f);
		}
		MyRankMode1 = t.Result +1;
		CheckDone1++;
	}


	//檢查Mode1是否下載完成
	IEnumerator CheckIfAllDone1()
	{
		// Waits until both page-1 downloads have added to CheckDone1, then cancels the timeout
		// before it can fire.
		while(CheckDone1 != 2)
		{
			yield return new WaitForSeconds(0.05f);
		}
		StopCoroutine ("OverTime");

		print ("資料1下載完成!");

		// The first arrival builds the bars; later arrivals, such as switching back to page 1,
		// refill the bars that already exist.
		if (CheckCreatTo20 == false)
		{
			CreatRankList ();
		}
		else
		{
			UpdatePage1();
		}

		MyRankSet(1);
		OldPage = 1;
		messageBox.CloseBox ();
	}
	//更新資料
	private void UpdatePage1()
	{
		// num is the highest block size whose flag is set, e.g. 60 after the 41–60 block exists.
		// The loop is also bounded by the bar and row counts.
		int num = 20;
		if(CheckCreatTo40 == true)
		{
			num = 40;
		}
		if(CheckCreatTo60 == true)
		{
			num = 60;
		}
		if(CheckCreatTo80 == true)
		{
			num = 80;
		}
		if(CheckCreatTo100 == true)
		{
			num = 100;
		}

		for(int i=0;i<num && i<RankBarItems.Count && i<ParseList_Mode1.Count;i++)
		{
			RankBarItems[i].GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite [ParseList_Mode1 [i].Get<int> ("Face")];
			RankBarItems[i].GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode1 [i].Get<string> ("Name");
			RankBarItems[i].GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode1 [i].Get<int> ("Star");
		}
	}
	
	IEnumerator GetLimit1Top100()
	{
		print("從Server取得前極限挑戰前100名成績....");

		// Orders rows by "Medal" then by "updatedAt", and logs the first 100 scores and quoted
		// names as comma-separated strings into ParseList_Test.
		var query = ParseObject.GetQuery("ParseRank").OrderByDescending("Medal").ThenByDescending("updatedAt").Limit(100);
		
		Task<IEnumerable<ParseObject>> t = query.FindAsync();
		while(!t.IsCompleted) {
			yield return new WaitForSeconds(0.1f);
			Debug.Log ("取得極限挑戰前100資料中...");
		}

		Debug.Log("極限挑戰名次取得完成!存入List中...");

		foreach (var obj in t.Result) {
			ParseList_Test.Add (obj);
		}

		string Score = "";
		string Name = "";
		for(int i =0;i<100;i++)
		{
			Score = Score + ParseList_Test[i].Get<int>("Medal") + ",";
			Name = Name + "\"" + ParseList_Test[i].Get<string>("Name") + "\",";
		}

		Debug.Log (Score);
		Debug.Log (Name);
	}
	
	IEnumerator GetMode4Top100()//極限挑戰
	{
		print("從Server取得前極限挑戰前100名成績....");

		// Ranks by "Limit2" descending; among equal scores the most recently updated row comes
		// first.
		var query = ParseObject.GetQuery("ParseRank").OrderByDescending("Limit2").ThenByDescending("updatedAt").Limit(100);

		Task<IEnumerable<ParseObject>> t = query.FindAsync();
		while(!t.IsCompleted) {
			yield return new WaitForSeconds(0.1f);
			Debug.Log ("取得極限挑戰前100資料中...");
		}
		Debug.Log("極限挑戰名次取得完成!存入List中...");
		foreach (var obj in t.Result) {
			ParseList_Mode4.Add (obj);
		}
		CheckDone4++;
		Debug.Log("存入極限挑戰名次List完成!");
		StartCoroutine(CheckIfAllDone4());
	}
	
	IEnumerator GetMyRankMode4()//極限挑戰
	{
		// Counts rows whose "Limit2" beats the locally stored level, giving the player's
		// limit-challenge rank as that count plus 1.
		var query = ParseObject.GetQuery("ParseRank").WhereGreaterThan("Limit2", PlayerPrefs.GetInt("LimitLevel2",0));
		Task<int> t = query.CountAsync();
		
		while(!t.IsCompleted) {
			yield return new WaitForSeconds(0.05f);
		}
		
		MyRankMode4 = t.Result +1;
		CheckDone4++;
	}
	
	//檢查Mode4是否下載完成
	IEnumerator CheckIfAllDone4()
	{
		while(CheckDone4 != 2)
		{
			yield return new WaitForSeconds(0.05f);
		}
		StopCoroutine ("OverTime");
		print ("資料4下載完成! 更新頁面中");

		// On the first build, CreatRankList builds the bars. It reads GameData.ChanllengeToRank,
		// and rankPageChange(4) then switches the tabs to page 4. Because CheckDone4 is already 2
		// at this point, it only refills from the cached rows.
		if(CheckCreatTo20 == false)
		{
			CreatRankList ();
			rankPageChange (4);
		}
		else
		{
			UpdatePage4();
		}

		MyRankSet(4);
		OldPage = 4;
		messageBox.CloseBox ();
	}
	//更新資料
	private void UpdatePage4()
	{
		UnityEngine.Debug.Log("MyRankMode4=" + MyRankMode4);
		// Same refill as UpdatePage1, using "Limit2" scores from the page-4 list.
		int num = 20;
		if(CheckCreatTo40 == true)
		{
			num = 40;
		}
		if(CheckCreatTo60 == true)
		{
			num = 60;
		}
		if(CheckCreatTo80 == true)
		{
			num = 80;
		}
		if(CheckCreatTo100 == true)
		{
			num = 100;
		}
		print ("a=" + num);

		for(int i=0;i<num && i<RankBarItems.Count && i<ParseList_Mode4.Count;i++)
		{
			RankBarItems[i].GetComponent<UI_RankBarItem>().playerFace.sprite = FaceSprite [ParseList_Mode4 [i].Get<int> ("Face")];
			RankBarItems[i].GetComponent<UI_RankBarItem>().playerName.text = ParseList_Mode4 [i].Get<string> ("Name");
			RankBarItems[i].GetComponent<UI_RankBarItem>().playerScore.text = "" + ParseList_Mode4 [i].Get<int> ("Limit2");
		}
	}

	//檢查排名背景色
	void CheckRankBG()
	{
	}

	/// <summary>
	/// Shows a message box without a close option; it stays up until
	/// CheckIfAllDone1/CheckIfAllDone4 close it or OverTime replaces it with an error.
	/// </summary>
	private void BlockWait()
	{
		//**********重要數據取得中**********
		//顯示連線中...
		if(GameData.UserLanguage == "CN")
		{
			messageBox.ShowBox_NotClose("连线中...");
		}
		else
		{
			messageBox.ShowBox_NotClose("連線中...");
		}
	}

	
	/// <summary>
	/// If the downloads are still running after 7 seconds, every coroutine on this object is
	/// stopped, including the download and waiting coroutines. The error box and the exit button
	/// are then shown.
	/// </summary>
	IEnumerator OverTime()
	{
		yield return new WaitForSeconds(7f);
		
		StopAllCoroutines ();

		if(GameData.UserLanguage == "CN")
		{
			messageBox.ShowBox ("网路连线异常，请稍候再试!");
		}
		else
		{
			messageBox.ShowBox ("網路連線異常，請稍候再試!");
		}

		ErrorExitButton.SetActive (true);
	}

	//*****Button*****

	public void tapBack()
	{
		// Coroutines are stopped before ExitScene is started; in the reverse order ExitScene would
		// be stopped too.
		if(MyProcess == Process.Standby)
		{
			StopAllCoroutines();
			StopCoroutine ("OverTime");
			Player_SE.PlayOneShot(Back);
			StartCoroutine(ExitScene());
		}
	}

	//*****場景淡入淡出*****
	IEnumerator InScene()
	{
		// Fades the camera in from full black over 0.2 s; input is enabled by setting Standby only
		// after the fade.
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1.0f,0.2f);
		yield return new WaitForSeconds(0.2f);
		
		MyProcess = Process.Standby;
	}
	
	IEnumerator ExitScene()
	{
		// Setting wait first makes repeated taps or Escape presses during the fade-out do nothing.
		MyProcess = Process.wait;

		//淡出
		iTween.CameraFadeTo(1f,0.2f);
		iTween.AudioTo(Player_BG.gameObject,0,1f,0.2f);

		yield return new WaitForSeconds(0.2f);

		// The lists are cleared before the scene change. The scene returned to depends on whether
		// the leaderboard was opened from the challenge menu.
		RankBarItems.Clear ();
		ParseList_Mode1.Clear ();
		ParseList_Mode4.Clear ();

		if(GameData.ChanllengeToRank)
		{
			SceneManager.LoadScene("Scene_ChanllengeMenu");
		}
		else
		{
			SceneManager.LoadScene("Scene_Menu");
		}
	}
}
