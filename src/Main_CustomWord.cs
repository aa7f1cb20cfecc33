/*
 * Drives the word-book screen. Six saved word lists are shown through a fixed pool of 40 row
 * objects, paged 40 at a time and optionally put in alphabetical order: recently added, recently
 * wrong, and four user books that are bought with coins. Start loads every list from its static
 * data class. OpenBook then picks one list by CurBookNum, counts it into WordCount and fills the
 * rows. Paging, sorting, deleting and moving all re-run the same clear, load, number, highlight
 * and hide sequence. Most input handlers check that MyProcess is Standby, and many switch it to
 * wait while they work so that overlapping taps are ignored. The screen also sells extra books for
 * coins kept in PlayerPrefs, lets the player choose a game mode, and leaves for the game, menu or
 * store scene after a camera fade.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic; 

public class Main_CustomWord : MonoBehaviour {
	
	/// <summary>
	/// Input gate read by the handlers: Standby accepts taps and the Escape key, and wait blocks
	/// them. MyProcess starts at Ready, the enum's first value, so nothing responds until InScene
	/// sets Standby after the opening fade.
	/// </summary>
	public enum Process
	{
		Ready,
		Standby,
		wait
	}

	Process MyProcess;

	/// <summary>
	/// Pool of 40 row components created once by CreationCustomWordListNew. The same rows are
	/// refilled for every page rather than one row being made per word.
	/// </summary>
	List<UI_CustomWord> WordObjs = new List<UI_CustomWord>();
	/// <summary>
	/// Which list is open: 1 is recently added (CustomWordData), 2 is recently wrong
	/// (WrongWordData), and 3 to 6 are user books 1 to 4 (UserWordData1 to UserWordData4). Every
	/// switch over it in this class uses this mapping. Being static, it keeps its value across
	/// scene loads.
	/// </summary>
	public static int CurBookNum = 1; //測試預設用
	/// <summary>
	/// Vertical spacing in pixels between pooled rows. HideOrShowWordObj uses the same 200 as a
	/// literal when it sizes the content.
	/// </summary>
	float WordObj_High = 200.0f;
	/// <summary>
	/// Number of words in the open book, refreshed by SetCurBookWordNumber. Paging, the sorted
	/// index arithmetic and the 10-word test gate all read it.
	/// </summary>
	int WordCount;
	public Text TitleText;
	public Text WordCountText;
	public Button GoGameBtn;
	public RectTransform ScrollbarTransform;
	public MessageBox messageBox;
	public GameObject SelectModeView; //選關卡模式View

	/// <summary>
	/// Dim and full colours for buttons that are disabled or enabled. Page, move and word-action
	/// buttons switch between the two.
	/// </summary>
	Color ColorActiveOFF = new Color(0.5f, 0.5f, 0.5f, 0.7f);
	Color ColorActiveON = new Color(1.0f, 1.0f, 1.0f, 1.0f);

	//**聲音**
	public AudioClip SE_OK;
	public AudioClip SE_Delete;
	public AudioClip SE_GO;
	public AudioClip SE_CloseWindows;
	public AudioClip SE_Start;
	AudioSource SE_AudioPlayer;
	public AudioSource BG_AudioPlayer;
	public AudioSource Voice_AudioPlayer;

	//單字本內容
	public GameObject WordObj_Prefab;
	public RectTransform WordLibContent;

	/// <summary>
	/// Snapshot of one word's English text and description. SortWithABC builds these so that
	/// alphabetical pages can be filled without going back to the data classes.
	/// </summary>
	public class TempSortWord
	{
		public string SortedEng; // 暫時的物件英文名
		public string SortedDes; // 暫時的物件描述
	}

	/// <summary>
	/// Alphabetical snapshot of the open book, held in descending order. LoadWordContent reads it
	/// from the end, so pages come out A to Z. It is only read while IfSorted is true, and the
	/// delete and move code trims it by hand.
	/// </summary>
	List<TempSortWord> SortedList = new List<TempSortWord>();

	//**翻頁**//
	public Scrollbar Scroll;
	public GameObject PageBtnObj;
	public Button Page2Btn;
	public Button Page3Btn;
	public Button Page4Btn;
	public Button Page5Btn;
	/// <summary>
	/// ON is the highlight placed under the active page button. PAGE is the 1-based page number, so
	/// page p covers word numbers 40*(p-1)+1 to 40*p.
	/// </summary>
	public Transform ON; /* 翻頁按鈕的燈光位置 */ int PAGE;
	public Text BtnText5 ,BtnText4, BtnText3, BtnText2;
	/// <summary>
	/// Number of pooled rows hidden because they are empty, as set by HideOrShowWordObj.
	/// </summary>
	int hideCount = 0;
	/// <summary>
	/// One-shot flag set after a delete or move. The next redraw leaves Scroll.value where it is
	/// instead of resetting it to 1, and that redraw clears the flag.
	/// </summary>
	bool ifTapDelete = false;

	//**兌換**//
	public GameObject YesNoView;
	public Text Money;
	
	//**單字本選單**//
	public GameObject scrollView;
	public GameObject bookView;
	public GameObject inBookButtonView;
	public Text bookWordNumA;
	public Text bookWordNumB;
	public Text bookWordNumC;
	public Text bookWordNumD;
	public Text bookWordNumE;
	public Text bookWordNumF;

	//**新單字功能**//
	bool ifWordItemsExist = false;
	public Text TitleName;
	public Text BookName1, BookName2, BookName3, BookName4, BookName5, BookName6;
	public GameObject UserBook1Btn ,UserBook2Btn ,UserBook3Btn ,UserBook4Btn, BuyBookBtn;
	/// <summary>
	/// Price chosen by TapBuyBookBtn from the number of books already bought. TapYES charges
	/// whatever value it holds, so it depends on TapBuyBookBtn having run first.
	/// </summary>
	int BookPrice;

	//**單字操作選單**//
	public GameObject WordFunctionView;
	/// <summary>
	/// Row the player last tapped. The move, delete, voice, web and marker code all read its
	/// English text, so it has to be set before they run.
	/// </summary>
	UI_CustomWord CurrentWordObj;
	string English, Chinese, Description;
	public GameObject WordFunMessageView;
	public Text WordFunMessage;
	/// <summary>
	/// Code read by ShowWordFucMessage: 1 means deleted, 2 moved, 3 already in the target book, 4
	/// target book full.
	/// </summary>
	int WordMessageResult;
	public Button MoveToBookBtn1, MoveToBookBtn2, MoveToBookBtn3, MoveToBookBtn4;

	//**單字本排序**//
	bool IfSorted = false;
	public Image SortBtnTime;
	public Image SortBtnABC;

	//**到商店路牌**//
	public GameObject ToStoreBtn;
	
	//**到Yahoo**//
	public GameObject GotoWordWebBtn;
	public Text InBookName;

	//**單字上方UI**//
	public GameObject TopUI;

	//**玩法選擇頁**//
	public GameObject ModeArrow;
	public Text ModeName;
	public GameObject GoYahooBtn;
	public GameObject MoveBtn;
	public Text CurWord;
	public GameObject WordMark;
	public GameObject ModeBtn1 ,ModeBtn2 ,ModeBtn3;
	/// <summary>
	/// Sizes and tint for the mode buttons: the chosen mode is drawn at full size and colour, the
	/// others smaller and dimmer.
	/// </summary>
	Vector3 Scale100 = new Vector3(1.0f, 1.0f, 1.0f);
	Vector3 Scale85 = new Vector3(0.85f, 0.85f, 0.85f);
	Color ColorActiveHalf = new Color(0.7f, 0.7f, 0.7f, 1f);

	//**Hint介面**//
	public GameObject HintView;
	public Text HintTitle;
	public Text HintContent;
	public Text HintNoShowAgain;
	public GameObject cat;

	/// <summary>
	/// Fills the help panel text only for the CN language before showing it. For other languages
	/// the panel keeps whatever text it already has.
	/// </summary>
	public void ShowHintView()
	{
		if(GameData.UserLanguage == "CN")
		{
			HintTitle.text = "「标记单词」功能说明";
			HintContent.text = "1.可将游戏中单词直接加入，方便的浏览加强自己不熟的单词。\n2.加入方式：在游戏后出现的单词列表，点击单词右方的「爱心」按钮。\n3.可使用加入的单词作为游戏挑战。";
			HintNoShowAgain.text = "不再显示此说明";
		}

		HintView.SetActive(true);
	}

	/// <summary>
	/// Passing false stores HintAgain2 = 1 in PlayerPrefs as the do-not-show-again choice. Passing
	/// true only hides the panel.
	/// </summary>
	public void CloseHintView(bool Again)
	{
		if(!Again)
		{
			PlayerPrefs.SetInt("HintAgain2",1);
			print("Close Auto Hint!");
		}
		HintView.SetActive(false);
	}

	//**手機比例UI大小設置**//
	public RectTransform HintBtn;
	public Transform UpUI;
	public RectTransform DownpUI;
	public RectTransform MainScroll;
	public Transform Rec_BookMenu;
	public Transform Rec_SelMode;
	public RectTransform Rec_Backset;
	public RectTransform Rec_PageBtn;

	/// <summary>
	/// Order matters here. The word limit and every LoadData call must run before
	/// SetAllBookWordNum, which reads each list's count and the limit. The limit is 200 when the
	/// buySPACE preference is 1 and 40 otherwise, so a book of 12 words shows as 12/40 without that
	/// purchase.
	/// </summary>
	void Start()
	{
		AudioPlayerSet();
		LanguageSet();
		// The coroutine runs UIInitialize at once but sets Standby only half a second later, so
		// taps made during the fade are ignored.
		StartCoroutine(InScene());

		if(PlayerPrefs.GetInt("buySPACE",0) == 1)
		{
			GameData.WordMaxCount = 200;
			ToStoreBtn.SetActive(false);
		}
		else
		{
			GameData.WordMaxCount = 40;
		}


		CheckHowManyBookBuy();
		UserWordData1.LoadData();
		UserWordData2.LoadData();
		UserWordData3.LoadData();
		UserWordData4.LoadData();
		WrongWordData.LoadData();
		CustomWordData.LoadData();

		SetAllBookWordNum();
	}

	/// <summary>
	/// Escape is ignored unless the gate is Standby, so it cannot interrupt a running action or a
	/// scene exit that is already under way.
	/// </summary>
	void Update () {
		//手机返回键
		if(Input.GetKeyDown(KeyCode.Escape) && MyProcess == Process.Standby)
		{
			OnBackBtn();
		}
	}

	/// <summary>
	/// Reads three on/off settings, where a missing key counts as on. It sets background music to
	/// 0.9, effects to 0.6 and voice to 1, or to 0 when a setting is off. The effects source is the
	/// AudioSource on this same object.
	/// </summary>
	void AudioPlayerSet()
	{
			SE_AudioPlayer = GetComponent<AudioSource>();

			if(PlayerPrefs.GetInt("setting_BG",1) == 0)
				BG_AudioPlayer.volume = 0f;
			else
				BG_AudioPlayer.volume = 0.9f;
				
			if(PlayerPrefs.GetInt("setting_SE",1) == 0)
				SE_AudioPlayer.volume = 0f;
			else
				SE_AudioPlayer.volume = 0.6f;
				
			if(PlayerPrefs.GetInt("setting_OS",1) == 0)
				Voice_AudioPlayer.volume = 0f;
			else
				Voice_AudioPlayer.volume = 1f;

	}

	/// <summary>
	/// Only the CN branch sets TitleName. The other branch keeps the title already in the scene and
	/// writes traditional-script book names.
	/// </summary>
	void LanguageSet()
	{
		//**取得使用者語系**//
		if(GameData.UserLanguage == "CN")
		{

			TitleName.text = "标记单词";
			BookName1.text = "最近加入";
			BookName2.text = "最近错误";
			BookName3.text = "单词本1";
			BookName4.text = "单词本2";
			BookName5.text = "单词本3";
			BookName6.text = "单词本4";
		}
		else
		{
			BookName1.text = "最近加入";
			BookName2.text = "最近錯誤";
			BookName3.text = "單字本1";
			BookName4.text = "單字本2";
			BookName5.text = "單字本3";
			BookName6.text = "單字本4";
		}
	}

	/// <summary>
	/// Picks the layout from the height/width ratio, testing from tallest down so the first match
	/// wins. A 1920x1080 portrait screen gives about 1.78 and takes the first branch. A 2340x1080
	/// screen gives about 2.17 and also gets the extra-tall block below, which moves the hint
	/// button again and shrinks the top, bottom and scroll areas.
	/// </summary>
	void UIInitialize()
	{
		float RatioScreen = Screen.height / (float)Screen.width;

		if(RatioScreen > 1.7f)
			{
					ScrollbarTransform.localPosition = new Vector3(323.0f , 508.0f, 0.0f );
					HintBtn.localPosition = new Vector2 (286.0f , 1050.0f);
			}
			else if(RatioScreen > 1.55f)
			{
					ScrollbarTransform.localPosition = new Vector3( 354.0f , 508.0f , 0.0f );
					HintBtn.localPosition = new Vector2 (321.0f , 1050.0f);
			}
			else if(RatioScreen > 1.4f)
			{
					ScrollbarTransform.localPosition = new Vector3(377.0f , 508.0f , 0.0f );
					HintBtn.localPosition = new Vector2 (342.0f , 1050.0f);
			}
			else
			{
					ScrollbarTransform.localPosition = new Vector3(425.0f , 508.0f , 0.0f );
					HintBtn.localPosition = new Vector2 (390.0f , 1050.0f);
			}

						
			if(RatioScreen > 1.84f) //超長比例
			{
					UpUI.localPosition = new Vector2 (298.0f , 498.0f);
					UpUI.localScale = new Vector2 (0.86f, 0.86f);

					DownpUI.localPosition = new Vector2 (0.0f , -524.0f);
					DownpUI.localScale = new Vector2 (0.86f, 0.86f);

					MainScroll.localScale = new Vector2 (0.85f, 0.85f);
					MainScroll.localPosition = new Vector2 (0.0f, 5.0f);

					HintBtn.localPosition = new Vector2 (213.0f , 1050.0f);
					HintView.transform.localScale = new Vector2 (0.86f, 0.86f);

					Rec_BookMenu.transform.localScale = new Vector2 (0.96f, 0.96f);
					Rec_SelMode.localScale = new Vector2 (0.9f, 0.9f);
					Rec_Backset.localPosition = new Vector2 (43.0f, -528.0f);
					
					Rec_PageBtn.localPosition = new Vector2 (0.0f, -430.0f);
					
					Debug.Log("長比例螢幕適配!");
			}
	}

	/// <summary>
	/// Builds the 40-row pool. Each row sits WordObj_High lower than the one before, so row 2 is at
	/// y = -190 - 400 = -590. Every row's delete and voice events are routed to OnDelObj and
	/// OnPlayVoice. Setting ifWordItemsExist stops openBookUIControl from building a second pool.
	/// </summary>
	void CreationCustomWordListNew()
	{
		print("●建立單字物件列表......");

		for(int i = 0 ; i < 40 ; i++)
		{
			GameObject NewObj = (GameObject) Instantiate(WordObj_Prefab);
			// Assigning parent directly keeps the world position, which is why the local position
			// is set right after.
			NewObj.transform.parent = WordLibContent.transform;
			NewObj.transform.localPosition = new Vector2(18.0f , -190.0f - (WordObj_High * i) );

			UI_CustomWord TempScriptA = NewObj.GetComponent<UI_CustomWord>();

			TempScriptA.OnDelEvent += new UI_CustomWord.OnBtnEvent(OnDelObj);
			TempScriptA.OnPlayVoiceEvent += new UI_CustomWord.OnBtnEvent(OnPlayVoice);

			WordObjs.Add(TempScriptA);
			WordObjs[i].wordNum.text = "" + (i+1);
		}

		ifWordItemsExist = true;
		print("●完成單字物件列表......");
		
	}

	/// <summary>
	/// Blanks only the English text of each row. HideOrShowWordObj later treats a blank English
	/// text as an empty row.
	/// </summary>
	void ClearWordContent()
	{
		for(int i = 0 ; i < 40 ; i++)
		{
			WordObjs[i].CustomWord.text = string.Empty;
		}
	}

	/// <summary>
	/// Fills rows newest first: row i gets source index WordCount - 1 - 40*(PAGE-1) - i. The loop
	/// stops when that index would drop below 0, or after 40 rows. With 95 words, page 2 fills rows
	/// 0 to 39 from indices 54 down to 15, and page 3 fills rows 0 to 14 from 14 down to 0.
	/// </summary>
	void LoadWordContent()
	{
		// Sorted mode reads the descending SortedList with the same index formula, which yields A
		// to Z on screen. Only the English text and description are written, whereas DataLoad
		// hands the row its index and book number.
		if(IfSorted)
		{
			for(int i = 0 ; i + 1 + ((PAGE - 1) * 40) <= WordCount && i < 40 ; i++ ) //測試用，當讀取超過時不再讀取
			{
					WordObjs[i].CustomWord.text = SortedList[(WordCount - (1 + ((PAGE - 1) * 40))) - i].SortedEng;
					WordObjs[i].Description.text = SortedList[(WordCount - (1 + ((PAGE - 1) * 40))) - i].SortedDes;
			}
		}
		else
		{
			for(int i = 0 ; i + 1 + ((PAGE - 1) * 40) <= WordCount && i < 40 ; i++ ) //測試用，當讀取超過時不再讀取
			{
					WordObjs[i].DataLoad((WordCount - (1 + ((PAGE - 1) * 40))) - i, CurBookNum);
			}
		}
	}

	/// <summary>
	/// Goes back to insertion order by reopening the book through OpenBook. OpenBook also returns
	/// to page 1 and resets the scroll.
	/// </summary>
	public void SortWithTime()
	{
		if(MyProcess == Process.Standby && IfSorted)
		{
			IfSorted = false;
			SortBtnABC.color = GameData.ColorNO;
			SortBtnTime.color = new Vector4(1.0f , 1.0f , 1.0f , 0.35f);
			//刷新一次
			OpenBook(CurBookNum);
		}
	}

	/// <summary>
	/// Copies the open book's English and description lists into SortedList, sorts them, and then
	/// redraws from page 1. It reads indices up to WordCount, so WordCount must already match the
	/// open book.
	/// </summary>
	public void SortWithABC()
	{
		if(MyProcess == Process.Standby && IfSorted == false)
		{
			MyProcess = Process.wait;

			print(WordCount);

			//先清空列表
			SortedList.Clear();

			//建立新列表
			for( int i = 0 ; i < WordCount ; i++ )
			{
				TempSortWord item = new TempSortWord();

				switch(CurBookNum)
				{
					case 1 :
					item.SortedEng = CustomWordData.CustomWord.EnglishList[i];
					item.SortedDes = CustomWordData.CustomWord.DescriptionList[i];
					break;
					
					case 2 :
					item.SortedEng = WrongWordData.WrongWord.EnglishList[i];
					item.SortedDes = WrongWordData.WrongWord.DescriptionList[i];
					break;

					case 3 :
					item.SortedEng = UserWordData1.UserWord1.EnglishList[i];
					item.SortedDes = UserWordData1.UserWord1.DescriptionList[i];
					break;

					case 4 :
					item.SortedEng = UserWordData2.UserWord2.EnglishList[i];
					item.SortedDes = UserWordData2.UserWord2.DescriptionList[i];
					break;

					case 5 :
					item.SortedEng = UserWordData3.UserWord3.EnglishList[i];
					item.SortedDes = UserWordData3.UserWord3.DescriptionList[i];
					break;

					case 6 :
					item.SortedEng = UserWordData4.UserWord4.EnglishList[i];
					item.SortedDes = UserWordData4.UserWord4.DescriptionList[i];
					break;
				}

				SortedList.Add(item);
			}

			print(SortedList.Count);

			// The comparison is negated so the list ends up in descending order. Because
			// LoadWordContent reads it from the end, the screen shows ascending order. List.Sort
			// is not stable, so equal words keep no set order.
			SortedList.Sort(
				(TempSortWord x, TempSortWord y) =>
         	 {
						return (x.SortedEng.CompareTo(y.SortedEng)) * -1;
					} 
			 );

			IfSorted = true;
			SortBtnABC.color = new Vector4(1.0f , 1.0f , 1.0f , 0.35f);
			SortBtnTime.color = GameData.ColorNO;

			SE_AudioPlayer.PlayOneShot( Resources.Load<AudioClip>("Sound/SE/SE_Flip") );

			PAGE = 1;
			// After a delete the scroll position is left alone; otherwise the scrollbar is reset.
			if(ifTapDelete)
			{
				ifTapDelete = false;
			}
			else
			{
				Scroll.value = 1;
			} 

			ClearWordContent();
			LoadWordContent();
			WordObjSetNumber();
			PageButtonLightControl();
			HideOrShowWordObj();
			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// Hides every row whose English text is blank and sizes the scroll content to the visible
	/// rows: 200 per row plus 300. For example, 15 visible rows give a height of 3300.
	/// </summary>
	void HideOrShowWordObj() //隱藏字號與抹消字
	{
		hideCount = 0;
		for(int i = 0 ; i < 40 ; i++ )
		{
				if(WordObjs[i].CustomWord.text == string.Empty)
				{
					WordObjs[i].gameObject.SetActive(false);
					hideCount++;
				}
				else
				{
					WordObjs[i].gameObject.SetActive(true);
				}
		}

		WordLibContent.sizeDelta = new Vector2(WordLibContent.sizeDelta.x , (200 * (40 - hideCount) ) + 300);
	}

	/// <summary>
	/// MyProcess is put back to Standby before NewDeleteWord is called, because that method does
	/// nothing outside Standby.
	/// </summary>
	void OnDelObj( UI_CustomWord CustomObj )
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;
			CurrentWordObj = CustomObj;
			print(CurrentWordObj.CustomWord.text);
			MyProcess = Process.Standby;
			NewDeleteWord();
		}
	}
	
	/// <summary>
	/// Plays a sound, opens the word action panel and deletes the tapped word in one call.
	/// ShowWordFucView sets Standby again at its end, so NewDeleteWord still passes its gate.
	/// </summary>
	void NewShownFuction( UI_CustomWord CustomObj )
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot(SE_Delete);
			CurrentWordObj = CustomObj;
			print(CurrentWordObj.CustomWord.text);
			MyProcess = Process.Standby;
			ShowWordFucView();
			NewDeleteWord();
		}
	}

	/// <summary>
	/// Tapping a row's voice button selects that row. The marker jumps to the row, the web and move
	/// buttons are enabled, and a clip named exactly after the English word is loaded from
	/// Resources. If no such clip exists, nothing plays.
	/// </summary>
	void OnPlayVoice( UI_CustomWord CustomObj )
	{
		if(MyProcess == Process.Standby)
		{
			CurrentWordObj = CustomObj;
			print(CurrentWordObj.CustomWord.text);

			WordMark.GetComponent<RectTransform>().position = CurrentWordObj.GetComponent<Transform>().position;
			WordFunON();

			AudioClip WordSound = (AudioClip) Resources.Load("Sound/Voice/" + CustomObj.CustomWord.text);

			if(WordSound != null)
				Voice_AudioPlayer.PlayOneShot(WordSound);
		}
	}

	/// <summary>
	/// Opens a dictionary page for the selected word by appending its text to a search address. CN
	/// users get a different dictionary site.
	/// </summary>
	public void OnShowDetailONWeb()
	{
		if(MyProcess == Process.Standby)
		{
			//**連到Yahoo字典官方**//
			Debug.Log("WORD=" + CurrentWordObj.CustomWord.text);

			string WordURL = "https://tw.dictionary.yahoo.com/dictionary?p=" + CurrentWordObj.CustomWord.text;

			if(GameData.UserLanguage == "CN")
			WordURL = "https://fanyi.baidu.com/#en/zh/" + CurrentWordObj.CustomWord.text;

			Application.OpenURL(WordURL);
		}
	}

	/// <summary>
	/// Writes each list's count over the current limit, such as 12/40, onto the six book buttons.
	/// </summary>
	void SetAllBookWordNum()
	{
		bookWordNumA.text = "" + CustomWordData.CustomWord.EnglishList.Count + "/" + GameData.WordMaxCount;
		bookWordNumB.text = "" + WrongWordData.WrongWord.EnglishList.Count + "/" + GameData.WordMaxCount;
		bookWordNumC.text = "" + UserWordData1.UserWord1.EnglishList.Count + "/" + GameData.WordMaxCount;
		bookWordNumD.text = "" + UserWordData2.UserWord2.EnglishList.Count + "/" + GameData.WordMaxCount;
		bookWordNumE.text = "" + UserWordData3.UserWord3.EnglishList.Count + "/" + GameData.WordMaxCount;
		bookWordNumF.text = "" + UserWordData4.UserWord4.EnglishList.Count + "/" + GameData.WordMaxCount;
	}

	/// <summary>
	/// Builds the row pool on the first open only, then swaps the book menu for the word list and
	/// hides the top bar.
	/// </summary>
	void openBookUIControl()
	{
		
		if(!ifWordItemsExist)
		{
			CreationCustomWordListNew();
		}

		scrollView.SetActive(true);
		bookView.SetActive(false);
		inBookButtonView.SetActive(true);

		TopUI.SetActive(false);

		SE_AudioPlayer.PlayOneShot( Resources.Load<AudioClip>("Sound/SE/SE_Flip") );
	}

	/// <summary>
	/// Full open sequence: set the book, go to page 1, build or reuse the rows, number and clear
	/// them, count the book, load the words, and hide empty rows. Counting must come before
	/// LoadWordContent, which bounds its loop by WordCount. Page buttons are shown only under the
	/// 200 limit, where up to five pages of 40 fit.
	/// </summary>
	public void OpenBook(int BookNum)
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;

			PAGE = 1;
			Scroll.value = 1;

			scrollView.SetActive(true); //要隱藏操作單字的時候才關掉

			CurBookNum = BookNum;

			openBookUIControl();

			PageButtonLightControl();
			WordObjSetNumber();

			ClearWordContent();

			SetCurBookWordNumber();

			LoadWordContent();
			HideOrShowWordObj();

			if(GameData.WordMaxCount == 200)
			{
				PageBtnObj.SetActive(true);
				cat.SetActive(false);
				CheckIfPageBtnActive();
			}

			MyProcess = Process.Standby;

			// An empty book starts NoWordMessage, which blocks input, shows a notice for one
			// second and then closes the book.
			if(WordCount == 0)
			{
				StartCoroutine("NoWordMessage");
			}
		}
	}

	/// <summary>
	/// Standby is set again just before closeBook, because closeBook does nothing outside Standby.
	/// </summary>
	IEnumerator NoWordMessage()
	{
			MyProcess = Process.wait;

			if(GameData.UserLanguage == "CN")
				messageBox.ShowBox_AutoClose("无任何单词，可于关卡结算加入。");
			else
				messageBox.ShowBox_AutoClose("無任何單字，可於關卡結算加入。");
				
			yield return new WaitForSeconds(1.0f);

			MyProcess = Process.Standby;
			closeBook();
	}

	/// <summary>
	/// Returns to the book menu and refreshes the counts. It also resets sorting to time order, so
	/// the next book opens unsorted with the word buttons disabled.
	/// </summary>
	public void closeBook()
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;

			Scroll.value = 1;
			scrollView.SetActive(false);
			bookView.SetActive(true);
			inBookButtonView.SetActive(false);
			PageBtnObj.SetActive(false);

			TopUI.SetActive(true);
			SetAllBookWordNum();

			SE_AudioPlayer.PlayOneShot( Resources.Load<AudioClip>("Sound/SE/SE_Back") );

			IfSorted = false;
			SortBtnABC.color = GameData.ColorNO;
			SortBtnTime.color = new Vector4(1.0f , 1.0f , 1.0f , 0.35f);

			WordFunOFF();

			MyProcess = Process.Standby;	
		}
	}

	/// <summary>
	/// Counts the open book and copies its display name into InBookName. A CurBookNum outside 1 to
	/// 6 leaves WordCount and the name unchanged but still rewrites the count text.
	/// </summary>
	void SetCurBookWordNumber()
	{
		switch(CurBookNum)
		{
			case 1 :
			WordCount = CustomWordData.CustomWord.EnglishList.Count;
			InBookName.text = BookName1.text;
			break;

			case 2 :
			WordCount = WrongWordData.WrongWord.EnglishList.Count;
			InBookName.text = BookName2.text;
			break;

			case 3 :
			WordCount = UserWordData1.UserWord1.EnglishList.Count;
			InBookName.text = BookName3.text;
			break;

			case 4 :
			WordCount = UserWordData2.UserWord2.EnglishList.Count;
			InBookName.text = BookName4.text;
			break;

			case 5 :
			WordCount = UserWordData3.UserWord3.EnglishList.Count;
			InBookName.text = BookName5.text;
			break;

			case 6 :
			WordCount = UserWordData4.UserWord4.EnglishList.Count;
			InBookName.text = BookName6.text;
			break;

		}

		WordCountText.text = "" + WordCount + "/" + GameData.WordMaxCount;
	}

	/// <summary>
	/// Page k is enabled only when there are words beyond 40*(k-1). With 95 words, pages 2 and 3
	/// are enabled and pages 4 and 5 are greyed out.
	/// </summary>
	void CheckIfPageBtnActive()
	{
		if(WordCount <= 160)
		{
			Page5Btn.interactable = false;
			Page5Btn.image.color = ColorActiveOFF;
			BtnText5.color = ColorActiveOFF;
		}
		else
		{
			Page5Btn.interactable = true;
			Page5Btn.image.color = ColorActiveON;
			BtnText5.color = ColorActiveON;
		}

		if(WordCount <= 120)
		{
			Page4Btn.interactable = false;
			Page4Btn.image.color = ColorActiveOFF;
			BtnText4.color = ColorActiveOFF;
		}
		else
		{
			Page4Btn.interactable = true;
			Page4Btn.image.color = ColorActiveON;
			BtnText4.color = ColorActiveON;
		}

		if(WordCount <= 80)
		{
			Page3Btn.interactable = false;
			Page3Btn.image.color = ColorActiveOFF;
			BtnText3.color = ColorActiveOFF;
		}
		else
		{
			Page3Btn.interactable = true;
			Page3Btn.image.color = ColorActiveON;
			BtnText3.color = ColorActiveON;
		}

		if(WordCount <= 40)
		{
			Page2Btn.interactable = false;
			Page2Btn.image.color = ColorActiveOFF;
			BtnText2.color = ColorActiveOFF;
		}
		else
		{
			Page2Btn.interactable = true;
			Page2Btn.image.color = ColorActiveON;
			BtnText2.color = ColorActiveON;
		}
	}

	/// <summary>
	/// Switches to PageNum and redraws with the same clear, load, number, highlight and hide
	/// sequence used by sorting. NewDeleteWord and MoveToUserBook call it with the current page to
	/// refresh after a change.
	/// </summary>
	public void TabPageButton(int PageNum)
	{
		if(MyProcess == Process.Standby)
		{
			SE_AudioPlayer.PlayOneShot( Resources.Load<AudioClip>("Sound/SE/E022") );

			PAGE = PageNum;

			if(ifTapDelete)
			{
				ifTapDelete = false;
			}
			else
			{
				Scroll.value = 1;
			} //刷新到底部;

			ClearWordContent();
			LoadWordContent();
			WordObjSetNumber();
			PageButtonLightControl();
			HideOrShowWordObj();
			WordFunOFF();

			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// Labels each row with its number across the whole book, so on page 3 row 0 shows 81. Deletion
	/// in sorted mode parses these labels back into indices.
	/// </summary>
	void WordObjSetNumber()
	{
		for(int i = 0 ; i < 40 ; i++)
		{
			WordObjs[i].wordNum.text = "" + (i + ( (PAGE - 1) * 40) + 1);
		}
	}

	/// <summary>
	/// Moves the highlight under one of the five page buttons. Any other page value leaves it where
	/// it is.
	/// </summary>
	void PageButtonLightControl()
	{
		switch(PAGE)
		{
			case 1:
			ON.localPosition = new Vector2(-257.0f,2.0f);
			break;

			case 2:
			ON.localPosition = new Vector2(-129.0f,2.0f);
			break;

			case 3:
			ON.localPosition = new Vector2(0.0f,2.0f);
			break;

			case 4:
			ON.localPosition = new Vector2(129.0f,2.0f);
			break;

			case 5:
			ON.localPosition = new Vector2(257.0f,2.0f);
			break;
			
		}
	}

	/// <summary>
	/// Applies the layout and fades the camera in over 0.2 seconds before opening the gate.
	/// </summary>
	IEnumerator InScene()
	{
		UIInitialize();
		
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1, 0.2f);
		
		yield return new WaitForSeconds(0.5f);
			MyProcess = Process.Standby;		
	}

	/// <summary>
	/// Blocks input and fades the picture and music out. It then sets Chapter to 7 before loading
	/// the loading scene. GameMode has already been set by the mode buttons.
	/// </summary>
	IEnumerator ExitSceneToGame()
	{
		MyProcess = Process.wait;

			iTween.CameraFadeTo(1, 0.2f);
			iTween.AudioTo(BG_AudioPlayer.gameObject, 0, 1, 0.2f);

			yield return new WaitForSeconds(0.2f);
			GameData.Chapter = 7;
			SceneManager.LoadScene("Scene_Loading");
			
	}

	public void OnBackBtn()
	{
		if(MyProcess == Process.Standby)
		{
			SE_AudioPlayer.PlayOneShot( Resources.Load<AudioClip>("Sound/SE/SE_Back") );
			StartCoroutine(ExitSceneToBack());
		}
	}

	/// <summary>
	/// Resets GameMode to 1, fades out and loads the menu scene.
	/// </summary>
	IEnumerator ExitSceneToBack()
	{
		MyProcess = Process.wait;
		GameData.GameMode = 1;
		
		iTween.CameraFadeTo(1, 0.2f);
		iTween.AudioTo(BG_AudioPlayer.gameObject, 0, 1, 0.2f);

		yield return new WaitForSeconds(0.2f);
			
		SceneManager.LoadScene("Scene_Menu");
	}

	/// <summary>
	/// Reloads this same scene after a 0.8 second pause.
	/// </summary>
	IEnumerator ResetThisScene()
	{
		yield return new WaitForSeconds(0.8f);
			SceneManager.LoadScene("Scene_CustomWord");
	}

	//**玩法選關頁**//
	public void ShowSelectMode()
	{
		// A test needs at least 10 words in the open book; with fewer, only a notice is shown.
		// Opening the panel always preselects mode 1 and highlights its button.
		if(MyProcess == Process.Standby)
		{
			if(WordCount >= 10)
			{
				SE_AudioPlayer.PlayOneShot( SE_GO );

				GameData.GameMode = 1;
				ModeBtn1.transform.localScale = Scale100;
				ModeBtn2.transform.localScale = Scale85;
				ModeBtn3.transform.localScale = Scale85;
				ModeBtn1.GetComponent<Image>().color = ColorActiveON;
				ModeBtn2.GetComponent<Image>().color = ColorActiveHalf;
				ModeBtn3.GetComponent<Image>().color = ColorActiveHalf;

				SelectModeView.SetActive(true);
			}
			else
			{
				SE_AudioPlayer.PlayOneShot( SE_OK );
				if(GameData.UserLanguage == "CN")
				messageBox.ShowBox_AutoClose("开始测验需10个以上单字！");
				else
				messageBox.ShowBox_AutoClose("開始測驗需10個以上單字！");

			}
			
		}
	}

	public void CloseSelectMode()
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot( SE_CloseWindows );
			SelectModeView.SetActive(false);
			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// The three mode buttons follow one pattern: set GameData.GameMode, enlarge and brighten the
	/// chosen button, shrink and dim the others, and move the arrow. The third button stores mode
	/// 4, not 3.
	/// </summary>
	public void tapGameMode1()
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;

			SE_AudioPlayer.PlayOneShot( SE_Start );

			GameData.GameMode = 1;
			ModeBtn1.transform.localScale = Scale100;
			ModeBtn2.transform.localScale = Scale85;
			ModeBtn3.transform.localScale = Scale85;
			ModeBtn1.GetComponent<Image>().color = ColorActiveON;
			ModeBtn2.GetComponent<Image>().color = ColorActiveHalf;
			ModeBtn3.GetComponent<Image>().color = ColorActiveHalf;

			ModeArrow.transform.localPosition = new Vector2(-180.0f , 88.0f);
			
			if(GameData.UserLanguage == "CN")
				ModeName.text = "问答玩法";
			else
				ModeName.text = "問答玩法";

			MyProcess = Process.Standby;
		}
	}
	public void tapGameMode2()
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;

			SE_AudioPlayer.PlayOneShot( SE_Start );

			GameData.GameMode = 2;
			ModeBtn1.transform.localScale = Scale85;
			ModeBtn2.transform.localScale = Scale100;
			ModeBtn3.transform.localScale = Scale85;
			ModeBtn1.GetComponent<Image>().color = ColorActiveHalf;
			ModeBtn2.GetComponent<Image>().color = ColorActiveON;
			ModeBtn3.GetComponent<Image>().color = ColorActiveHalf;

			ModeArrow.transform.localPosition = new Vector2(0.0f , 88.0f);
			if(GameData.UserLanguage == "CN")
				ModeName.text = "拼词玩法";
			else
				ModeName.text = "拼字玩法";

			MyProcess = Process.Standby;
		}
	}
	public void tapGameMode3()
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;

			SE_AudioPlayer.PlayOneShot( SE_Start );

			GameData.GameMode = 4;
			ModeBtn1.transform.localScale = Scale85;
			ModeBtn2.transform.localScale = Scale85;
			ModeBtn3.transform.localScale = Scale100;
			ModeBtn1.GetComponent<Image>().color = ColorActiveHalf;
			ModeBtn2.GetComponent<Image>().color = ColorActiveHalf;
			ModeBtn3.GetComponent<Image>().color = ColorActiveON;

			ModeArrow.transform.localPosition = new Vector2(180.0f , 88.0f);
			if(GameData.UserLanguage == "CN")
				ModeName.text = "听力玩法";
			else
				ModeName.text = "聽力玩法";

			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// Leaves for the game using the mode last picked on the mode panel.
	/// </summary>
	public void tapGoTest()
	{
		if(MyProcess == Process.Standby)
		{
			SE_AudioPlayer.PlayOneShot( SE_GO );
			StartCoroutine(ExitSceneToGame());
		}
	}

	/// <summary>
	/// Lays out the book menu from the number of books bought. Each purchase unlocks one more user
	/// book button and moves the buy button to the next free spot, and at 4 the buy button is
	/// removed. Counts outside 1 to 4 get the same layout as 0.
	/// </summary>
	void CheckHowManyBookBuy()
	{
		print("HowManyBookBuy=" + PlayerPrefs.GetInt("HowManyBookBuy" , 0));

		switch(PlayerPrefs.GetInt("HowManyBookBuy" , 0))
		{
			case 0:
			default:
				BuyBookBtn.GetComponent<RectTransform>().localPosition = new Vector2 (-20.0f , 100.0f);
			break;

			case 1:
				UserBook1Btn.GetComponent<Image>().color = new Vector4(1.0f , 1.0f, 1.0f , 1.0f);
				UserBook1Btn.GetComponent<Button>().interactable = true;
				BuyBookBtn.GetComponent<RectTransform>().localPosition = new Vector2 (270.0f , 100.0f);
				UserBook2Btn.SetActive(true);
			break;

			case 2:
				UserBook1Btn.GetComponent<Image>().color = new Vector4(1.0f , 1.0f, 1.0f  , 1.0f);
				UserBook1Btn.GetComponent<Button>().interactable = true;
				UserBook2Btn.GetComponent<Image>().color = new Vector4(1.0f , 1.0f, 1.0f , 1.0f);
				UserBook2Btn.GetComponent<Button>().interactable = true;
				BuyBookBtn.GetComponent<RectTransform>().localPosition = new Vector2 (-20.0f , -200.0f);
				UserBook2Btn.SetActive(true);
				UserBook3Btn.SetActive(true);
			break;

			case 3:
				UserBook1Btn.GetComponent<Image>().color = new Vector4(1.0f , 1.0f, 1.0f  , 1.0f);
				UserBook1Btn.GetComponent<Button>().interactable = true;
				UserBook2Btn.GetComponent<Image>().color = new Vector4(1.0f , 1.0f, 1.0f , 1.0f);
				UserBook2Btn.GetComponent<Button>().interactable = true;
				UserBook3Btn.GetComponent<Image>().color = new Vector4(1.0f , 1.0f, 1.0f , 1.0f);
				UserBook3Btn.GetComponent<Button>().interactable = true;
				BuyBookBtn.GetComponent<RectTransform>().localPosition = new Vector2 (270.0f , -200.0f);
				UserBook2Btn.SetActive(true);
				UserBook3Btn.SetActive(true);
				UserBook4Btn.SetActive(true);
			break;

			case 4:
					UserBook1Btn.GetComponent<Image>().color = new Vector4(1.0f , 1.0f, 1.0f , 1.0f);
					UserBook1Btn.GetComponent<Button>().interactable = true;
					UserBook2Btn.GetComponent<Image>().color = new Vector4(1.0f , 1.0f, 1.0f , 1.0f);
					UserBook2Btn.GetComponent<Button>().interactable = true;
					UserBook3Btn.GetComponent<Image>().color = new Vector4(1.0f , 1.0f, 1.0f , 1.0f);
					UserBook3Btn.GetComponent<Button>().interactable = true;
					UserBook4Btn.GetComponent<Image>().color = new Vector4(1.0f , 1.0f, 1.0f , 1.0f);
					UserBook4Btn.GetComponent<Button>().interactable = true;

						UserBook2Btn.SetActive(true);
						UserBook3Btn.SetActive(true);
						UserBook4Btn.SetActive(true);
						BuyBookBtn.SetActive(false);
			break;

		}
	}

	/// <summary>
	/// The price rises with each purchase: 10000, 15000, 20000 and 30000 for the first to fourth
	/// book. A confirmation with the current coin balance is then shown, and TapYES or TapNO
	/// finishes the exchange.
	/// </summary>
	public void TapBuyBookBtn() //按下兌換
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Select"));

				switch(PlayerPrefs.GetInt("HowManyBookBuy" , 0))
				{
					case 0:
						BookPrice = 10000;
					break;
					
					case 1:
						BookPrice = 15000;
					break;

					case 2:
						BookPrice = 20000;
					break;

					case 3:
						BookPrice = 30000;
					break;
				}

			if(GameData.UserLanguage == "CN")
			messageBox.ShowBox_NotClose("使用" + BookPrice +"猫金币\n解锁此单词本？");
			else
			messageBox.ShowBox_NotClose("使用" + BookPrice +"貓金幣\n解鎖此單字本？");

			YesNoView.SetActive(true);
	
			Money.text = "" + PlayerPrefs.GetInt("Money" , 0);

			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// Charges BookPrice from the last TapBuyBookBtn call. If Money covers it, the bought count
	/// goes up by one, the coins are reduced and the prefs are saved, and then the menu layout is
	/// rebuilt. For example, 12000 coins at a price of 10000 leaves 2000 and unlocks user book 1.
	/// </summary>
	public void TapYES()
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;

				if(PlayerPrefs.GetInt("Money") >= BookPrice)
				{
					SE_AudioPlayer.PlayOneShot( Resources.Load<AudioClip>("Sound/SE/spend_coin") );
					PlayerPrefs.SetInt("HowManyBookBuy" , PlayerPrefs.GetInt("HowManyBookBuy" , 0) + 1);
					PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money") - BookPrice);

					PlayerPrefs.Save();

					Money.text = "" + PlayerPrefs.GetInt("Money" , 0);

					if(GameData.UserLanguage == "CN")
						messageBox.ShowBox_AutoClose("购买单词本成功！");
					else
						messageBox.ShowBox_AutoClose("購買單字本成功！");

					CheckHowManyBookBuy();	
				}
				else //NO MONEY
				{
					SE_AudioPlayer.PlayOneShot( Resources.Load<AudioClip>("Sound/SE/E022") );
					if(GameData.UserLanguage == "CN")
						messageBox.ShowBox_AutoClose("猫金币不足！"); //NO MONEY!
					else
						messageBox.ShowBox_AutoClose("貓金幣不足！"); //NO MONEY!
				}

			MyProcess = Process.Standby;
			YesNoView.SetActive(false);
		}
	}

	/// <summary>
	/// Cancels the purchase, closing the message and the yes/no panel without touching the coins.
	/// </summary>
	public void TapNO()
	{
		if(MyProcess == Process.Standby)
		{
			SE_AudioPlayer.PlayOneShot( Resources.Load<AudioClip>("Sound/SE/SE_RankSwitch") );
			messageBox.CloseBox();
			YesNoView.SetActive(false);
		}
	}

	/// <summary>
	/// Enables one move button per book bought, so with 2 bought only user books 1 and 2 can
	/// receive words. This method only turns buttons on.
	/// </summary>
	public void ShowWordFucView()
	{
		if(MyProcess == Process.Standby)
		{
			SE_AudioPlayer.PlayOneShot( SE_Delete );

			MyProcess = Process.wait;

				switch(PlayerPrefs.GetInt("HowManyBookBuy" , 0))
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

				WordFunctionView.SetActive(true);
			MyProcess = Process.Standby;
		}
	}

	public void CloseWordFucView()
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;

				SE_AudioPlayer.PlayOneShot( Resources.Load<AudioClip>("Sound/SE/SE_Back") );
				WordFunctionView.SetActive(false);
			MyProcess = Process.Standby;
		}
	}

	/// <summary>
	/// Moves the selected word into user book ToWhichBook. The word is found in the open book by
	/// its English text, and its English, Chinese and description are copied out. The add call
	/// returns 1 when the word is stored, 0 when the target already has it and -1 when the target
	/// is full, as the case comments say. Only on 1 is the word removed from the source and the
	/// count refreshed.
	/// </summary>
	public void MoveToUserBook(int ToWhichBook)
	{
		if(MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;

			switch(CurBookNum)
			{
				case 1:
					int TempNum1 = CustomWordData.CustomWord.EnglishList.IndexOf(CurrentWordObj.CustomWord.text);
						English = CustomWordData.CustomWord.EnglishList[TempNum1];
						Chinese = CustomWordData.CustomWord.ChineseList[TempNum1];
						Description = CustomWordData.CustomWord.DescriptionList[TempNum1];
				break;

				case 2:
					int TempNum2 = WrongWordData.WrongWord.EnglishList.IndexOf(CurrentWordObj.CustomWord.text);
						English = WrongWordData.WrongWord.EnglishList[TempNum2];
						Chinese = WrongWordData.WrongWord.ChineseList[TempNum2];
						Description = WrongWordData.WrongWord.DescriptionList[TempNum2];
				break;

				case 3:
						int TempNum3 = UserWordData1.UserWord1.EnglishList.IndexOf(CurrentWordObj.CustomWord.text);
						English = UserWordData1.UserWord1.EnglishList[TempNum3];
						Chinese = UserWordData1.UserWord1.ChineseList[TempNum3];
						Description = UserWordData1.UserWord1.DescriptionList[TempNum3];
				break;

				case 4:
						int TempNum4 = UserWordData2.UserWord2.EnglishList.IndexOf(CurrentWordObj.CustomWord.text);
						English = UserWordData2.UserWord2.EnglishList[TempNum4];
						Chinese = UserWordData2.UserWord2.ChineseList[TempNum4];
						Description = UserWordData2.UserWord2.DescriptionList[TempNum4];
				break;

				case 5:
						int TempNum5 = UserWordData3.UserWord3.EnglishList.IndexOf(CurrentWordObj.CustomWord.text);
						English = UserWordData3.UserWord3.EnglishList[TempNum5];
						Chinese = UserWordData3.UserWord3.ChineseList[TempNum5];
						Description = UserWordData3.UserWord3.DescriptionList[TempNum5];
				break;

				case 6:
						int TempNum6 = UserWordData4.UserWord4.EnglishList.IndexOf(CurrentWordObj.CustomWord.text);
						English = UserWordData4.UserWord4.EnglishList[TempNum6];
						Chinese = UserWordData4.UserWord4.ChineseList[TempNum6];
						Description = UserWordData4.UserWord4.DescriptionList[TempNum6];
				break;

			}

			print("取得為" + English + " = " + Chinese + " , " + Description );

			//存進去
			int FinalResult = 0;

			switch(ToWhichBook)
			{
				case 1: //到單字本一
				FinalResult = UserWordData1.AddUserWordData1(English , Chinese , Description);
				print(FinalResult);
				UserWordData1.SaveData();
				break;

				case 2: //單字本二
				FinalResult = UserWordData2.AddUserWordData2(English , Chinese , Description);
				UserWordData2.SaveData();
				break;

				case 3: //單字本三
				FinalResult = UserWordData3.AddUserWordData3(English , Chinese , Description);
				UserWordData3.SaveData();
				break;

				case 4: //單字本四
				FinalResult = UserWordData4.AddUserWordData4(English , Chinese , Description);
				UserWordData4.SaveData();
				break;

			}

			//訊息顯示邏輯為先刪除,再顯示訊息
				switch(FinalResult)
				{
						case 1:

						switch(CurBookNum)
						{
							case 1: //來自最近加入
								CustomWordData.DelCustomWord(CurrentWordObj.CustomWord.text);
								CustomWordData.SaveData();
							break;

							case 2: //來自最近錯誤
								WrongWordData.DelWrongWord(CurrentWordObj.CustomWord.text);
								WrongWordData.SaveData();
							break;

							case 3: //單字本一
								UserWordData1.DelUserWord1(CurrentWordObj.CustomWord.text);
								UserWordData1.SaveData();
							break;

							case 4: //單字本二
								UserWordData2.DelUserWord2(CurrentWordObj.CustomWord.text);
								UserWordData2.SaveData();
							break;

							case 5: //單字本三
								UserWordData3.DelUserWord3(CurrentWordObj.CustomWord.text);
								UserWordData3.SaveData();
							break;

							case 6: //單字本四
								UserWordData4.DelUserWord4(CurrentWordObj.CustomWord.text);
								UserWordData4.SaveData();
							break;

						}

						print("刪除第" + CurBookNum + "本書的單字：" + CurrentWordObj.CustomWord.text);

						// Row label n shows SortedList[Count - n], so the same index removes that
						// entry. For example, with 50 words, label 3 removes index 47. This runs
						// before SetCurBookWordNumber lowers WordCount.
						if(IfSorted)
						{
							int SortedNum = int.Parse(CurrentWordObj.wordNum.text);
							print("這是在ABC排序中刪除的字，號碼為" + SortedNum);
							print(SortedList[SortedList.Count - SortedNum].SortedEng + SortedList[SortedList.Count - SortedNum].SortedDes);
							SortedList.RemoveAt( SortedList.Count - SortedNum );
						}

						SetCurBookWordNumber();
						CheckIfPageBtnActive();

						ifTapDelete = true;
						WordMessageResult = 2;

						break;

						case 0: //帳本已存在此單字
						WordMessageResult = 3;
						break;

						case -1://單字本已滿
						WordMessageResult = 4;
						break;
				}

			// The coroutine sets the message text and shows it before its first wait, so the
			// notice is already up when the page is redrawn.
			StartCoroutine(ShowWordFucMessage());

			MyProcess = Process.Standby;

			// The gate is back at Standby first, because TabPageButton and CloseWordFucView both
			// check it.
			TabPageButton(PAGE);
			WordFunOFF();
			CloseWordFucView();
		}
	}

	/// <summary>
	/// Deletes the selected word from the open book and saves the change. In sorted mode it also
	/// trims SortedList, then recounts the book, shows a notice and redraws the current page while
	/// keeping the scroll position.
	/// </summary>
	public void NewDeleteWord()
	{
		if(MyProcess == Process.Standby)
			{
			MyProcess = Process.wait;

			switch(CurBookNum)
			{
				case 1: //來自最近加入
					CustomWordData.DelCustomWord(CurrentWordObj.CustomWord.text);
					CustomWordData.SaveData();
				break;

				case 2: //來自最近錯誤
					WrongWordData.DelWrongWord(CurrentWordObj.CustomWord.text);
					WrongWordData.SaveData();
				break;

				case 3: //單字本一
					UserWordData1.DelUserWord1(CurrentWordObj.CustomWord.text);
					UserWordData1.SaveData();
				break;

				case 4: //單字本二
					UserWordData2.DelUserWord2(CurrentWordObj.CustomWord.text);
					UserWordData2.SaveData();
				break;

				case 5: //單字本三
					UserWordData3.DelUserWord3(CurrentWordObj.CustomWord.text);
					UserWordData3.SaveData();
				break;

				case 6: //單字本四
					UserWordData4.DelUserWord4(CurrentWordObj.CustomWord.text);
					UserWordData4.SaveData();
				break;
			}

			print("刪除第" + CurBookNum + "本書的單字：" + CurrentWordObj.CustomWord.text);

			if(IfSorted)
			{
				int SortedNum = int.Parse(CurrentWordObj.wordNum.text);
				print("這是在ABC排序中刪除的字，號碼為" + SortedNum);
				print(SortedList[SortedList.Count - SortedNum].SortedEng + SortedList[SortedList.Count - SortedNum].SortedDes);
				SortedList.RemoveAt( SortedList.Count - SortedNum );
			}

			SetCurBookWordNumber();
			CheckIfPageBtnActive();

			ifTapDelete = true;
			WordMessageResult = 1;

			StartCoroutine(DelOKMessage());

			MyProcess = Process.Standby;

			TabPageButton(PAGE);

			}
		}

		/// <summary>
		/// Shows the delete notice for 0.4 seconds.
		/// </summary>
		IEnumerator DelOKMessage()
		{
			if(GameData.UserLanguage == "CN")
			WordFunMessage.text = "删除单词成功 !";
			else
			WordFunMessage.text = "刪除單字成功 !";
			
			WordFunMessageView.SetActive(true);
			
			yield return new WaitForSeconds(0.4f);

			WordFunMessageView.SetActive(false);
		}

		/// <summary>
		/// Turns WordMessageResult into a notice shown for 0.8 seconds. Any code other than 1 to 4
		/// gives a generic English success text.
		/// </summary>
		IEnumerator ShowWordFucMessage()
		{
			switch(WordMessageResult)
			{
			default:
				WordFunMessage.text = "Operation successful !";
				break;

				case 1: //刪除
				if(GameData.UserLanguage == "CN")
					WordFunMessage.text = "删除单词成功 !";
				else
					WordFunMessage.text = "刪除單字成功 !";
				break;
				
				case 2: //搬移
				if(GameData.UserLanguage == "CN")
					WordFunMessage.text = "移动单词成功 !";
				else
					WordFunMessage.text = "移動單字成功 !";
				break;

				case 3://此單字本已存在此單字
				if(GameData.UserLanguage == "CN")
					WordFunMessage.text = "此单词本已存在此单词 !";
				else
					WordFunMessage.text = "此單字本已存在此單字 !";
				break;

				case 4://單字本空間已滿
				if(GameData.UserLanguage == "CN")
					WordFunMessage.text = "单词本空间已满 !";
				else
					WordFunMessage.text = "單字本空間已滿 !";
				break;
			}
			
			WordFunMessageView.SetActive(true);
			
			yield return new WaitForSeconds(0.8f);

			WordFunMessageView.SetActive(false);
		}

		public void goToScene_Store()
		{
			if(MyProcess == Process.Standby)
			{
				SE_AudioPlayer.PlayOneShot( Resources.Load<AudioClip>("Sound/SE/SE_Jump") );
				StartCoroutine(ToStore());
			}
		}

		/// <summary>
		/// Fades out, marks that the store is being opened from the word screen rather than the map
		/// game, and then loads the store scene.
		/// </summary>
		IEnumerator ToStore()
		{
			MyProcess = Process.wait;
			iTween.CameraFadeTo(1, 0.3f);
			yield return new WaitForSeconds(0.3f);

			GameData.ifBackFromMapGame = false;
			GameData.ifWordSceneToStore = true;

			SceneManager.LoadScene("Scene_Store");
		}

		/// <summary>
		/// Enables the web and move buttons and shows the marker with the selected word.
		/// CurrentWordObj must already be set.
		/// </summary>
		void WordFunON()
		{
			GoYahooBtn.GetComponent<Image>().color = ColorActiveON;
			MoveBtn.GetComponent<Image>().color = ColorActiveON;
			GoYahooBtn.GetComponent<Button>().interactable = true;
			MoveBtn.GetComponent<Button>().interactable = true;
			WordMark.SetActive(true);
			CurWord.text = CurrentWordObj.CustomWord.text;
		}

		/// <summary>
		/// Greys out and disables the web and move buttons and hides the marker. This is called
		/// when the page changes, when a book closes and after a move, since the selection no
		/// longer applies.
		/// </summary>
		void WordFunOFF()
		{
			GoYahooBtn.GetComponent<Image>().color = ColorActiveOFF;
			MoveBtn.GetComponent<Image>().color = ColorActiveOFF;
			GoYahooBtn.GetComponent<Button>().interactable = false;
			MoveBtn.GetComponent<Button>().interactable = false;
			WordMark.SetActive(false);
		}
}
