/*
 * Runs the scene where the player keeps up to eight notebooks of self-made English words, each
 * stored by its own UserCreatWordData class picked by the static BookNumber. OpenBook loads a
 * notebook, builds one reusable pool of 20 row objects the first time, fills the first WordCount
 * rows and then calls HideOrShowWordObj to hide empty rows and place the create button on the
 * first free one. Add, edit and delete go through the chosen data class, then reload the rows the
 * same way. The Process field gates input: nothing responds until the opening fade ends, and it
 * blocks repeat taps while a scene exit or purchase is running. Extra notebooks are unlocked with
 * in-game money counted in PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main_UserWord : MonoBehaviour
{
	/// <summary>
	/// Input gate. MyProcess starts at Ready, the default value, and only InScene moves it to
	/// Standby; wait blocks taps while an action or scene exit runs.
	/// </summary>
	public enum Process
	{
		Ready,
		Standby,
		wait
	}

	private Process MyProcess;

	public AudioSource SE_AudioPlayer;

	public AudioSource BG_AudioPlayer;

	public AudioSource Voice_AudioPlayer;

	public Text WordCountText;

	public GameObject WordObj_Prefab;

	public RectTransform WordLibContent;

	private List<UI_UserWord> WordObjs = new List<UI_UserWord>();

	/// <summary>
	/// Vertical spacing between word rows, used both to place rows and to size the scroll content.
	/// </summary>
	private float WordObj_High = 188f;

	/// <summary>
	/// Number of row objects built and the most words a notebook shows; the create button is hidden
	/// once WordCount reaches it.
	/// </summary>
	private int WordCountMax = 20;

	/// <summary>
	/// Set once the row pool is built, so later OpenBook calls reuse the same 20 rows instead of
	/// adding more.
	/// </summary>
	private bool ifWordItemsExist;

	/// <summary>
	/// Word count of the open notebook, read from the data class's EnglishList; rows 0..WordCount-1
	/// hold data.
	/// </summary>
	private int WordCount;

	/// <summary>
	/// Row last chosen through OnPlayVoice or OnDelObj; edit, delete and dictionary lookup all act
	/// on it.
	/// </summary>
	private UI_UserWord CurrentWordObj;

	public GameObject WordMark;

	public GameObject BookView;

	public GameObject ScrollView;

	public GameObject DownView;

	public Text TitleText;

	public GameObject BtnYahoo;

	public GameObject BtnCreate;

	private Color ColorActiveON = new Color(1f, 1f, 1f, 1f);

	private Color ColorActiveOFF = new Color(0.5f, 0.5f, 0.5f, 1f);

	/// <summary>
	/// Rows found empty in the last HideOrShowWordObj pass; it also gives the index of the first
	/// empty row.
	/// </summary>
	private int hideCount;

	public MessageBox Message;

	public GameObject CreateWordView;

	/// <summary>
	/// Shared by the create and edit dialogs: whichever InputTextUpdate handler ran last decides
	/// what SaveWord or TapChangeWord writes.
	/// </summary>
	private string EnterEnglish = string.Empty;

	private string EnterChinese = string.Empty;

	public InputField InputFieldEnglish;

	public InputField InputFieldChinese;

	public Button btn_OK;

	public Image OKImage;

	/// <summary>
	/// Chosen notebook, 1 to 8, or 0 after CloseBook; being static, it outlives scene reloads.
	/// </summary>
	public static int BookNumber;

	public GameObject BuyBookBtn;

	public GameObject NoteBtn2;

	public GameObject NoteBtn3;

	public GameObject NoteBtn4;

	public GameObject NoteBtn5;

	public GameObject NoteBtn6;

	public GameObject NoteBtn7;

	public GameObject NoteBtn8;

	/// <summary>
	/// Cost in the PlayerPrefs "Money" count for unlocking one more notebook.
	/// </summary>
	private int NotePrice = 1500;

	public GameObject YesNoView;

	public Text Money;

	public Text ModeTitle;

	public GameObject CountText;

	public GameObject HintView;

	public Text HintTitle;

	public Text HintContent;

	public Text HintNoShowAgain;

	public Text NewWordT1;

	public Text NewWordT2;

	public RectTransform ScrollbarTransform;

	public RectTransform HintBtn;

	public GameObject EditWordView;

	public InputField EditEnglish;

	public InputField EditDescription;

	public GameObject EditOKBtnBlock;

	public GameObject BtnEdit;

	public Text Fun1;

	public Text Fun3;

	public GameObject InBookTop;

	public Text BookName;

	public GameObject BackSet;

	public Transform UpUI;

	public RectTransform DownpUI;

	public RectTransform MainScroll;

	public Transform Rec_BookMenu;

	public Transform Rec_SelMode;

	private void Update()
	{
		// Escape is the same as the back button, and only when idle, so it can't start a second
		// exit during a fade.
		if (Input.GetKeyDown(KeyCode.Escape) && MyProcess == Process.Standby)
		{
			OnBackBtn();
		}
	}

	public void ShowHintView()
	{
		HintView.SetActive(true);
	}

	public void CloseHintView(bool Again)
	{
		// Again false means the player chose not to see the hint again, stored as HintAgain1 = 1.
		if (!Again)
		{
			PlayerPrefs.SetInt("HintAgain1", 1);
			print("Close Auto Hint!");
		}
		HintView.SetActive(false);
	}

	private void Start()
	{
		// Volumes are set before the fade coroutine starts; the calls after it run in the same
		// frame, because InScene only waits after its first yield.
		AudioPlayerSet();
		StartCoroutine(InScene());
		CheckHowManyNoteBought();
		CountText.SetActive(false);
		LanguageSet();
		UIInitialize();
	}

	public void TapEditWord()
	{
		// Copies the chosen row's text into the edit fields; CurrentWordObj must already be set by
		// tapping a row.
		EditWordView.SetActive(true);
		Debug.Log("當前單字：" + CurrentWordObj.CustomWord.text);
		Debug.Log("當前單字：" + CurrentWordObj.Description.text);
		EditEnglish.text = CurrentWordObj.CustomWord.text;
		EditDescription.text = CurrentWordObj.Description.text;
	}

	public void CloseEditWord()
	{
		EditWordView.SetActive(false);
	}

	public void TapChangeWord()
	{
		// Edits by the row's Id, not by its text. EnterEnglish and EnterChinese must already hold
		// the edit-field values through InputTextUpdate_English_EDIT; the description is passed in
		// both text arguments.
		int id = CurrentWordObj.Id;
		switch (BookNumber)
		{
		case 1:
			UserCreatWordData.EditCustomWord(EnterEnglish, EnterChinese, EnterChinese, id);
			break;
		case 2:
			UserCreatWordData2.EditCustomWord(EnterEnglish, EnterChinese, EnterChinese, id);
			break;
		case 3:
			UserCreatWordData3.EditCustomWord(EnterEnglish, EnterChinese, EnterChinese, id);
			break;
		case 4:
			UserCreatWordData4.EditCustomWord(EnterEnglish, EnterChinese, EnterChinese, id);
			break;
		case 5:
			UserCreatWordData5.EditCustomWord(EnterEnglish, EnterChinese, EnterChinese, id);
			break;
		case 6:
			UserCreatWordData6.EditCustomWord(EnterEnglish, EnterChinese, EnterChinese, id);
			break;
		case 7:
			UserCreatWordData7.EditCustomWord(EnterEnglish, EnterChinese, EnterChinese, id);
			break;
		case 8:
			UserCreatWordData8.EditCustomWord(EnterEnglish, EnterChinese, EnterChinese, id);
			break;
		}
		EditWordView.SetActive(false);
		// Reloads from storage so the row shows the saved entry.
		LoadWordContent();
		HideOrShowWordObj();
	}

	public void InputTextUpdate_English_EDIT()
	{
		EnterEnglish = EditEnglish.text;
		EnterChinese = EditDescription.text;
		// EditOKBtnBlock stays active, covering the OK button, until both fields have at least one
		// character.
		if (EnterEnglish.Length >= 1 && EnterChinese.Length >= 1)
		{
			EditOKBtnBlock.SetActive(false);
		}
		else
		{
			EditOKBtnBlock.SetActive(true);
		}
	}

	public void TapGoTest()
	{
		if (MyProcess != Process.Standby)
		{
			return;
		}
		// The test needs at least 10 words; with fewer, only a message shows and the scene stays.
		if (WordCount >= 10)
		{
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Go"));
			StartCoroutine(ExitSceneToGame());
			return;
		}
		SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_OK"));
		if (GameData.UserLanguage == "CN")
		{
			Message.ShowBox_AutoClose("开始测验需10个以上单字！");
		}
		else
		{
			Message.ShowBox_AutoClose("開始測驗需10個以上單字！");
		}
	}

	private void AudioPlayerSet()
	{
		// Each setting defaults to 1, on, when never saved; 0 mutes that source.
		if (PlayerPrefs.GetInt("setting_BG", 1) == 0)
		{
			BG_AudioPlayer.volume = 0f;
		}
		else
		{
			BG_AudioPlayer.volume = 0.8f;
		}
		if (PlayerPrefs.GetInt("setting_SE", 1) == 0)
		{
			SE_AudioPlayer.volume = 0f;
		}
		else
		{
			SE_AudioPlayer.volume = 0.6f;
		}
		if (PlayerPrefs.GetInt("setting_OS", 1) == 0)
		{
			Voice_AudioPlayer.volume = 0f;
		}
		else
		{
			Voice_AudioPlayer.volume = 1f;
		}
	}

	private void LanguageSet()
	{
		// Only the simplified Chinese texts are set here; other languages keep the texts the scene
		// was built with.
		if (GameData.UserLanguage == "CN")
		{
			ModeTitle.text = "自建单词";
			HintTitle.text = "「自建单词」功能说明";
			HintContent.text = "1.可自行输入英文单词和解释。\n2.特别适合学生使用！把要考的单词输入，用游戏来做测验挑战吧！\n※(此模式不提供发音)";
			HintNoShowAgain.text = "不再显示此说明";
			NewWordT1.text = "输入单词";
			NewWordT2.text = "输入说明";
			Fun1.text = "编辑";
			Fun3.text = "查词典";
		}
	}

	private void UIInitialize()
	{
		// Height over width picks the layout, e.g. 1920/1080 = 1.78 takes the first branch and
		// 2340/1080 = 2.17 also enters the tall-screen block below.
		float ratio = Screen.height / (float)Screen.width;
		if (ratio > 1.7f)
		{
			ScrollbarTransform.localPosition = new Vector3(323f, 508f, 0f);
			HintBtn.localPosition = new Vector2(286f, 535f);
		}
		else if (ratio > 1.55f)
		{
			ScrollbarTransform.localPosition = new Vector3(354f, 508f, 0f);
			HintBtn.localPosition = new Vector2(321f, 535f);
		}
		else if (ratio > 1.4f)
		{
			ScrollbarTransform.localPosition = new Vector3(377f, 508f, 0f);
			HintBtn.localPosition = new Vector2(342f, 535f);
		}
		else
		{
			ScrollbarTransform.localPosition = new Vector3(425f, 508f, 0f);
			HintBtn.localPosition = new Vector2(390f, 535f);
		}
		// This block runs after the branch above and replaces its HintBtn position for ratios
		// above 1.84.
		if (ratio > 1.84f)
		{
			DownpUI.localPosition = new Vector2(0f, -519f);
			DownpUI.localScale = new Vector2(0.86f, 0.86f);
			MainScroll.localScale = new Vector2(0.85f, 0.85f);
			MainScroll.localPosition = new Vector2(0f, 5f);
			HintBtn.localPosition = new Vector2(210f, 532f);
			HintView.transform.localScale = new Vector2(0.86f, 0.86f);
			Rec_BookMenu.transform.localScale = new Vector2(0.96f, 0.96f);
			CreateWordView.transform.localScale = new Vector2(0.86f, 0.86f);
			EditWordView.transform.localScale = new Vector2(0.86f, 0.86f);
			Debug.Log("長比例螢幕適配!");
		}
	}

	private void CreationCustomWordListNew()
	{
		// Row i sits at y = -190 - 188*i, so row 0 is at -190 and row 3 at -754; each row's number
		// label shows i + 1.
		for (int i = 0; i < WordCountMax; i++)
		{
			GameObject NewObj = Instantiate(WordObj_Prefab);
			NewObj.transform.parent = WordLibContent.transform;
			NewObj.transform.localPosition = new Vector2(18f, -190f - WordObj_High * i);
			UI_UserWord WordItem = NewObj.GetComponent<UI_UserWord>();
			// Every row reports delete and select back here; the handlers get the row itself,
			// which becomes CurrentWordObj.
			WordItem.OnDelEvent += OnDelObj;
			WordItem.OnPlayVoiceEvent += OnPlayVoice;
			WordObjs.Add(WordItem);
			WordObjs[i].wordNum.text = "" + (i + 1);
		}
		ifWordItemsExist = true;
		Debug.Log("● 建立完成單字物件列表......");
	}

	private void LoadWordContent()
	{
		print("讀取字庫.....");
		switch (BookNumber)
		{
		case 1:
			UserCreatWordData.LoadData();
			// Reloads from storage before counting, so the count matches the latest save.
			WordCount = UserCreatWordData.CustomWord.EnglishList.Count;
			break;
		case 2:
			UserCreatWordData2.LoadData();
			WordCount = UserCreatWordData2.CustomWord.EnglishList.Count;
			break;
		case 3:
			UserCreatWordData3.LoadData();
			WordCount = UserCreatWordData3.CustomWord.EnglishList.Count;
			break;
		case 4:
			UserCreatWordData4.LoadData();
			WordCount = UserCreatWordData4.CustomWord.EnglishList.Count;
			break;
		case 5:
			UserCreatWordData5.LoadData();
			WordCount = UserCreatWordData5.CustomWord.EnglishList.Count;
			break;
		case 6:
			UserCreatWordData6.LoadData();
			WordCount = UserCreatWordData6.CustomWord.EnglishList.Count;
			break;
		case 7:
			UserCreatWordData7.LoadData();
			WordCount = UserCreatWordData7.CustomWord.EnglishList.Count;
			break;
		case 8:
			UserCreatWordData8.LoadData();
			WordCount = UserCreatWordData8.CustomWord.EnglishList.Count;
			break;
		}
		// The displayed cap is the number of prebuilt slots.
		WordCountText.text = WordCount + "/" + WordCountMax;
		// Rows at WordCount and above are not touched here; stale text in them stays until
		// ClearWordContent runs.
		for (int i = 0; i < WordCount; i++)
		{
			WordObjs[i].DataLoad(i, 1);
		}
		HideOrShowWordObj();
	}

	/// <summary>
	/// Hides rows whose word text is empty, then shows one more row as the free slot, and sizes the
	/// scroll content to fit.
	/// </summary>
	private void HideOrShowWordObj()
	{
		print("隱藏或顯示單字物件...");
		hideCount = 0;
		for (int i = 0; i < WordCountMax; i++)
		{
			if (WordObjs[i].CustomWord.text == string.Empty)
			{
				WordObjs[i].gameObject.SetActive(false);
				hideCount++;
			}
			else
			{
				WordObjs[i].gameObject.SetActive(true);
			}
		}
		if (hideCount != 0)
		{
			// This assumes filled rows are packed at the front: with 7 words hideCount is 13, and
			// index 20 - 13 = 7 is the first empty row, which stays visible.
			WordObjs[WordCountMax - hideCount].gameObject.SetActive(true);
		}
		if (WordCount < WordCountMax)
		{
			// Below the cap, one extra row of height is kept for the free slot, e.g. 7 words give
			// 188*8 + 300 = 1804; at 20 words the height is 188*20 + 300 = 4060.
			WordLibContent.sizeDelta = new Vector2(WordLibContent.sizeDelta.x, WordObj_High * (WordCount + 1) + 300f);
		}
		else
		{
			WordLibContent.sizeDelta = new Vector2(WordLibContent.sizeDelta.x, WordObj_High * WordCount + 300f);
		}
		print("hideCount=" + hideCount);
		SetCreatBtnPos();
	}

	private void OnDelObj(UI_UserWord CustomObj)
	{
		print("A");
		// Records the row and returns to Standby before calling NewDeleteWord, whose own Standby
		// check would otherwise stop the delete.
		if (MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;
			CurrentWordObj = CustomObj;
			print(CurrentWordObj.CustomWord.text);
			MyProcess = Process.Standby;
			NewDeleteWord();
		}
	}

	public void NewDeleteWord()
	{
		// Deletes by the word text of CurrentWordObj, saves, then rebuilds the list.
		if (MyProcess != Process.Standby)
		{
			return;
		}
		MyProcess = Process.wait;
		Debug.Log("刪除單字：" + CurrentWordObj.CustomWord.text);
		switch (BookNumber)
		{
		case 1:
			UserCreatWordData.DelCustomWord(CurrentWordObj.CustomWord.text);
			UserCreatWordData.SaveData();
			break;
		case 2:
			UserCreatWordData2.DelCustomWord(CurrentWordObj.CustomWord.text);
			UserCreatWordData2.SaveData();
			break;
		case 3:
			UserCreatWordData3.DelCustomWord(CurrentWordObj.CustomWord.text);
			UserCreatWordData3.SaveData();
			break;
		case 4:
			UserCreatWordData4.DelCustomWord(CurrentWordObj.CustomWord.text);
			UserCreatWordData4.SaveData();
			break;
		case 5:
			UserCreatWordData5.DelCustomWord(CurrentWordObj.CustomWord.text);
			UserCreatWordData5.SaveData();
			break;
		case 6:
			UserCreatWordData6.DelCustomWord(CurrentWordObj.CustomWord.text);
			UserCreatWordData6.SaveData();
			break;
		case 7:
			UserCreatWordData7.DelCustomWord(CurrentWordObj.CustomWord.text);
			UserCreatWordData7.SaveData();
			break;
		case 8:
			UserCreatWordData8.DelCustomWord(CurrentWordObj.CustomWord.text);
			UserCreatWordData8.SaveData();
			break;
		}
		EditWordView.SetActive(false);
		// Clearing first is needed because with one fewer word, the last filled row would keep its
		// old text, and HideOrShowWordObj would keep it visible.
		ClearWordContent();
		LoadWordContent();
		WordFuntionOFF();
		SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Delete"));
		if (GameData.UserLanguage == "CN")
		{
			Message.ShowBox_AutoClose("删除单词成功 !", 0.36f);
		}
		else
		{
			Message.ShowBox_AutoClose("刪除單字成功 !", 0.36f);
		}
		MyProcess = Process.Standby;
	}

	public void OpenBook(int BookNum)
	{
		BookView.SetActive(false);
		ScrollView.SetActive(true);
		DownView.SetActive(true);
		CountText.SetActive(true);
		InBookTop.SetActive(true);
		BackSet.SetActive(false);
		// Tall screens use a lower target height for the notebook header.
		if (GameData.UserScreenRatio > 1.84f)
		{
			iTween.MoveTo(InBookTop.gameObject, iTween.Hash("position", new Vector3(0f, 474f, 0f), "easetype", iTween.EaseType.easeInOutSine, "time", 0.15f, "islocal", true));
		}
		else
		{
			iTween.MoveTo(InBookTop.gameObject, iTween.Hash("position", new Vector3(0f, 535f, 0f), "easetype", iTween.EaseType.easeInOutSine, "time", 0.15f, "islocal", true));
		}
		// BookNum outside 1 to 8 leaves BookNumber and WordCount as they were.
		switch (BookNum)
		{
		case 1:
			BookNumber = 1;
			BookName.text = "Note 1";
			UserCreatWordData.LoadData();
			WordCount = UserCreatWordData.CustomWord.EnglishList.Count;
			break;
		case 2:
			BookNumber = 2;
			BookName.text = "Note 2";
			UserCreatWordData2.LoadData();
			WordCount = UserCreatWordData2.CustomWord.EnglishList.Count;
			break;
		case 3:
			BookNumber = 3;
			BookName.text = "Note 3";
			UserCreatWordData3.LoadData();
			WordCount = UserCreatWordData3.CustomWord.EnglishList.Count;
			break;
		case 4:
			BookNumber = 4;
			BookName.text = "Note 4";
			UserCreatWordData4.LoadData();
			WordCount = UserCreatWordData4.CustomWord.EnglishList.Count;
			break;
		case 5:
			BookNumber = 5;
			BookName.text = "Note 5";
			UserCreatWordData5.LoadData();
			WordCount = UserCreatWordData5.CustomWord.EnglishList.Count;
			break;
		case 6:
			BookNumber = 6;
			BookName.text = "Note 6";
			UserCreatWordData6.LoadData();
			WordCount = UserCreatWordData6.CustomWord.EnglishList.Count;
			break;
		case 7:
			BookNumber = 7;
			BookName.text = "Note 7";
			UserCreatWordData7.LoadData();
			WordCount = UserCreatWordData7.CustomWord.EnglishList.Count;
			break;
		case 8:
			BookNumber = 8;
			BookName.text = "Note 8";
			UserCreatWordData8.LoadData();
			WordCount = UserCreatWordData8.CustomWord.EnglishList.Count;
			break;
		}
		SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Flip"));
		// The row pool is built on the first open only; later opens fill the same rows.
		if (!ifWordItemsExist)
		{
			CreationCustomWordListNew();
		}
		WordCountText.text = WordCount + "/" + WordCountMax;
		print("WordCount=" + WordCount);
		// Each row loads its own entry by index; what the second argument selects is set inside
		// UI_UserWord.
		for (int i = 0; i < WordCount; i++)
		{
			WordObjs[i].DataLoad(i, 1);
		}
		HideOrShowWordObj();
	}

	/// <summary>
	/// Returns to the notebook grid: resets BookNumber to 0, clears all row text and hides the row
	/// tools.
	/// </summary>
	public void CloseBook()
	{
		iTween.MoveTo(InBookTop.gameObject, iTween.Hash("position", new Vector3(0f, 626f, 0f), "easetype", iTween.EaseType.easeInOutSine, "time", 0.15f, "islocal", true));
		SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Back"));
		CountText.SetActive(false);
		BookNumber = 0;
		if (GameData.UserLanguage == "CN")
		{
			TitleText.text = "自建词库";
		}
		else
		{
			TitleText.text = "自建字庫";
		}
		BookView.SetActive(true);
		ScrollView.SetActive(false);
		DownView.SetActive(false);
		ClearWordContent();
		WordMark.SetActive(false);
		WordFuntionOFF();
		BackSet.SetActive(true);
	}

	private void SetCreatBtnPos()
	{
		Debug.Log("SetCreatBtnPos");
		// At the cap no free row exists, so the button is hidden instead of placed.
		if (WordCount >= WordCountMax)
		{
			BtnCreate.SetActive(false);
			return;
		}
		BtnCreate.transform.SetParent(WordLibContent, worldPositionStays: false);
		// Puts the button on the first free row, e.g. with 7 words it takes row 7 at y = -190 -
		// 188*7 = -1506.
		BtnCreate.transform.localPosition = WordObjs[WordCount].transform.localPosition;
		BtnCreate.SetActive(true);
	}

	public void CreateWord()
	{
		if (MyProcess == Process.Standby)
		{
			CreateWordView.SetActive(true);
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Jump"));
		}
	}

	public void closeCreateWordView()
	{
		// Clears the saved input too, so the next time the dialog opens it starts blank.
		MyProcess = Process.wait;
		SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Back"));
		CreateWordView.SetActive(false);
		EnterEnglish = string.Empty;
		EnterChinese = string.Empty;
		InputFieldEnglish.text = string.Empty;
		InputFieldChinese.text = string.Empty;
		WordFuntionOFF();
		MyProcess = Process.Standby;
	}

	public void InputTextUpdate_English()
	{
		EnterEnglish = InputFieldEnglish.text;
		EnterChinese = InputFieldChinese.text;
		// Enables OK only when both English and the explanation are non-empty, dimming it to half
		// brightness otherwise.
		if (EnterEnglish.Length >= 1 && EnterChinese.Length >= 1)
		{
			btn_OK.interactable = true;
			btn_OK.GetComponent<Image>().color = ColorActiveON;
			OKImage.color = ColorActiveON;
			btn_OK.interactable = true;
		}
		else
		{
			btn_OK.interactable = false;
			btn_OK.GetComponent<Image>().color = ColorActiveOFF;
			OKImage.color = ColorActiveOFF;
		}
	}

	public void SaveWord()
	{
		// Same rule as the OK button, checked again, since SaveWord can run whatever state the
		// button is in.
		if (EnterEnglish.Length < 1 || EnterChinese.Length < 1)
		{
			return;
		}
		// Stays 0 when BookNumber is outside 1 to 8, which leads into the first case below.
		int AddResult = 0;
		switch (BookNumber)
		{
		case 1:
			AddResult = UserCreatWordData.AddCustomWord(EnterEnglish, EnterChinese, EnterChinese);
			UserCreatWordData.SaveData();
			break;
		case 2:
			AddResult = UserCreatWordData2.AddCustomWord(EnterEnglish, EnterChinese, EnterChinese);
			UserCreatWordData2.SaveData();
			break;
		case 3:
			AddResult = UserCreatWordData3.AddCustomWord(EnterEnglish, EnterChinese, EnterChinese);
			UserCreatWordData3.SaveData();
			break;
		case 4:
			AddResult = UserCreatWordData4.AddCustomWord(EnterEnglish, EnterChinese, EnterChinese);
			UserCreatWordData4.SaveData();
			break;
		case 5:
			AddResult = UserCreatWordData5.AddCustomWord(EnterEnglish, EnterChinese, EnterChinese);
			UserCreatWordData5.SaveData();
			break;
		case 6:
			AddResult = UserCreatWordData6.AddCustomWord(EnterEnglish, EnterChinese, EnterChinese);
			UserCreatWordData6.SaveData();
			break;
		case 7:
			AddResult = UserCreatWordData7.AddCustomWord(EnterEnglish, EnterChinese, EnterChinese);
			UserCreatWordData7.SaveData();
			break;
		case 8:
			AddResult = UserCreatWordData8.AddCustomWord(EnterEnglish, EnterChinese, EnterChinese);
			UserCreatWordData8.SaveData();
			break;
		}
		// The data class reports 1 for added, 0 for a word already present and -1 for a full
		// notebook; only on success does the dialog close and the list reload.
		switch (AddResult)
		{
		case 0:
			if (GameData.UserLanguage == "CN")
			{
				Message.ShowBox_AutoClose("已存在此单词！", 0.35f);
			}
			else
			{
				Message.ShowBox_AutoClose("已存在此單字!", 0.35f);
			}
			break;
		case 1:
			if (GameData.UserLanguage == "CN")
			{
				Message.ShowBox_AutoClose("新增单词成功！", 0.35f);
			}
			else
			{
				Message.ShowBox_AutoClose("新增單字成功!", 0.35f);
			}
			closeCreateWordView();
			LoadWordContent();
			HideOrShowWordObj();
			break;
		case -1:
			Message.ShowBox_AutoClose("字庫空間已滿", 0.35f);
			break;
		}
	}

	/// <summary>
	/// Selects a row: moves WordMark over it and shows the edit and lookup buttons; it plays no
	/// voice.
	/// </summary>
	private void OnPlayVoice(UI_UserWord CustomObj)
	{
		if (MyProcess == Process.Standby)
		{
			CurrentWordObj = CustomObj;
			WordMark.GetComponent<RectTransform>().position = CurrentWordObj.GetComponent<Transform>().position;
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_RankSwitch"));
			WordFuntionON();
			Debug.Log(CurrentWordObj.Id);
		}
	}

	private void WordFuntionON()
	{
		WordMark.SetActive(true);
		// A row with no word gets the mark but not the edit and lookup buttons.
		if (CurrentWordObj.CustomWord.text == string.Empty)
		{
			BtnYahoo.SetActive(false);
			BtnEdit.SetActive(false);
		}
		else
		{
			BtnYahoo.SetActive(true);
			BtnEdit.SetActive(true);
		}
	}

	private void WordFuntionOFF()
	{
		WordMark.SetActive(false);
		BtnYahoo.SetActive(false);
		BtnEdit.SetActive(false);
	}

	public void OnShowDetailONWeb()
	{
		if (MyProcess == Process.Standby)
		{
			print("WORD=" + CurrentWordObj.CustomWord.text);
			// Appends the raw word to the query; CN users get the Baidu translate page instead.
			string url = "https://tw.dictionary.yahoo.com/dictionary?p=" + CurrentWordObj.CustomWord.text;
			if (GameData.UserLanguage == "CN")
			{
				url = "https://fanyi.baidu.com/#en/zh/" + CurrentWordObj.CustomWord.text;
			}
			Application.OpenURL(url);
		}
	}

	private void ClearWordContent()
	{
		// The loop runs over all WordCountMax slots, so it expects them to exist already. Before the
		// first OpenBook, WordObjs is empty.
		for (int i = 0; i < WordCountMax; i++)
		{
			WordObjs[i].CustomWord.text = string.Empty;
			WordObjs[i].Description.text = string.Empty;
		}
	}

	private IEnumerator InScene()
	{
		// Fades in from black over 0.3 s and allows input after 0.5 s, which is after the fade
		// ends.
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1f, 0.3f);
		yield return new WaitForSeconds(0.5f);
		MyProcess = Process.Standby;
	}

	private IEnumerator ExitSceneToGame()
	{
		// Blocks input for the rest of the scene, since Process is never set back here.
		MyProcess = Process.wait;
		iTween.CameraFadeTo(1f, 0.2f);
		iTween.AudioTo(BG_AudioPlayer.gameObject, 0f, 1f, 0.2f);
		yield return new WaitForSeconds(0.2f);
		// Static values the next scene reads: game mode, chapter and CurBookNum on
		// Main_CustomWord, set to 7 whatever notebook is open.
		GameData.GameMode = 1;
		GameData.Chapter = 10;
		Main_CustomWord.CurBookNum = 7;
		SceneManager.LoadScene("Scene_Loading");
	}

	public void OnBackBtn()
	{
		if (MyProcess == Process.Standby)
		{
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Back"));
			StartCoroutine(ExitSceneToBack());
		}
	}

	private IEnumerator ExitSceneToBack()
	{
		// Blocks input, fades picture and music for 0.2 s, then loads the menu.
		MyProcess = Process.wait;
		GameData.GameMode = 1;
		iTween.CameraFadeTo(1f, 0.2f);
		iTween.AudioTo(BG_AudioPlayer.gameObject, 0f, 1f, 0.2f);
		yield return new WaitForSeconds(0.2f);
		SceneManager.LoadScene("Scene_Menu");
	}

	private IEnumerator ResetThisScene()
	{
		// Reloads this scene after 0.8 s.
		yield return new WaitForSeconds(0.8f);
		SceneManager.LoadScene("Scene_UserBuildWord");
	}

	private void CheckHowManyNoteBought()
	{
		// With n notebooks bought, notebooks 2 to n+1 become usable and notebook n+2 is shown
		// still locked; the buy button moves to the next grid cell. For n = 3, notes 2 to 4 are
		// usable, 5 is shown, and the button goes to (-217, -222). Unknown values are laid out
		// like 0.
		switch (PlayerPrefs.GetInt("BuyNoteNum", 0))
		{
		case 0:
		default:
			BuyBookBtn.GetComponent<RectTransform>().localPosition = new Vector2(80f, 250f);
			break;
		case 1:
			NoteBtn2.GetComponent<Button>().interactable = true;
			NoteBtn3.SetActive(true);
			BuyBookBtn.GetComponent<RectTransform>().localPosition = new Vector2(-217f, 12f);
			break;
		case 2:
			NoteBtn2.GetComponent<Button>().interactable = true;
			NoteBtn3.SetActive(true);
			NoteBtn3.GetComponent<Button>().interactable = true;
			NoteBtn4.SetActive(true);
			BuyBookBtn.GetComponent<RectTransform>().localPosition = new Vector2(80f, 12f);
			break;
		case 3:
			NoteBtn2.GetComponent<Button>().interactable = true;
			NoteBtn3.SetActive(true);
			NoteBtn3.GetComponent<Button>().interactable = true;
			NoteBtn4.SetActive(true);
			NoteBtn4.GetComponent<Button>().interactable = true;
			NoteBtn5.SetActive(true);
			BuyBookBtn.GetComponent<RectTransform>().localPosition = new Vector2(-217f, -222f);
			break;
		case 4:
			NoteBtn2.GetComponent<Button>().interactable = true;
			NoteBtn3.SetActive(true);
			NoteBtn3.GetComponent<Button>().interactable = true;
			NoteBtn4.SetActive(true);
			NoteBtn4.GetComponent<Button>().interactable = true;
			NoteBtn5.SetActive(true);
			NoteBtn5.GetComponent<Button>().interactable = true;
			NoteBtn6.SetActive(true);
			BuyBookBtn.GetComponent<RectTransform>().localPosition = new Vector2(80f, -222f);
			break;
		case 5:
			NoteBtn2.GetComponent<Button>().interactable = true;
			NoteBtn3.SetActive(true);
			NoteBtn3.GetComponent<Button>().interactable = true;
			NoteBtn4.SetActive(true);
			NoteBtn4.GetComponent<Button>().interactable = true;
			NoteBtn5.SetActive(true);
			NoteBtn5.GetComponent<Button>().interactable = true;
			NoteBtn6.SetActive(true);
			NoteBtn6.GetComponent<Button>().interactable = true;
			NoteBtn7.SetActive(true);
			BuyBookBtn.GetComponent<RectTransform>().localPosition = new Vector2(-217f, -458f);
			break;
		case 6:
			NoteBtn2.GetComponent<Button>().interactable = true;
			NoteBtn3.SetActive(true);
			NoteBtn3.GetComponent<Button>().interactable = true;
			NoteBtn4.SetActive(true);
			NoteBtn4.GetComponent<Button>().interactable = true;
			NoteBtn5.SetActive(true);
			NoteBtn5.GetComponent<Button>().interactable = true;
			NoteBtn6.SetActive(true);
			NoteBtn6.GetComponent<Button>().interactable = true;
			NoteBtn7.SetActive(true);
			NoteBtn7.GetComponent<Button>().interactable = true;
			NoteBtn8.SetActive(true);
			BuyBookBtn.GetComponent<RectTransform>().localPosition = new Vector2(80f, -458f);
			break;
		case 7:
			NoteBtn2.GetComponent<Button>().interactable = true;
			NoteBtn3.SetActive(true);
			NoteBtn3.GetComponent<Button>().interactable = true;
			NoteBtn4.SetActive(true);
			NoteBtn4.GetComponent<Button>().interactable = true;
			NoteBtn5.SetActive(true);
			NoteBtn5.GetComponent<Button>().interactable = true;
			NoteBtn6.SetActive(true);
			NoteBtn6.GetComponent<Button>().interactable = true;
			NoteBtn7.SetActive(true);
			NoteBtn7.GetComponent<Button>().interactable = true;
			NoteBtn8.SetActive(true);
			NoteBtn8.GetComponent<Button>().interactable = true;
			// With all seven bought there is nothing left to buy.
			BuyBookBtn.SetActive(false);
			break;
		}
	}

	public void TapBuyNote()
	{
		SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Jump"));
		// Shows the price and the current money next to a yes/no panel; buying only happens in
		// TapYES.
		Message.ShowBox_NotClose("使用貓金幣" + NotePrice + "解鎖?");
		Money.text = "" + PlayerPrefs.GetInt("Money", 0);
		YesNoView.SetActive(true);
	}

	public void TapYES()
	{
		if (MyProcess == Process.Standby)
		{
			MyProcess = Process.wait;
			// The purchase takes place only with enough money: the bought count goes up by one,
			// NotePrice is subtracted, and both are saved at once.
			if (PlayerPrefs.GetInt("Money") >= NotePrice)
			{
				SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/spend_coin"));
				PlayerPrefs.SetInt("BuyNoteNum", PlayerPrefs.GetInt("BuyNoteNum", 0) + 1);
				PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - NotePrice);
				PlayerPrefs.Save();
				Money.text = "" + PlayerPrefs.GetInt("Money", 0);
				if (GameData.UserLanguage == "CN")
				{
					Message.ShowBox_AutoClose("解锁成功！");
				}
				else
				{
					Message.ShowBox_AutoClose("解鎖成功！");
				}
				// Re-applies the grid so the new notebook opens up without a scene reload.
				CheckHowManyNoteBought();
			}
			else
			{
				SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/E022"));
				if (GameData.UserLanguage == "CN")
				{
					Message.ShowBox_AutoClose("猫金币不足！");
				}
				else
				{
					Message.ShowBox_AutoClose("貓金幣不足！");
				}
			}
			// Back to Standby and the panel closes on both success and refusal.
			MyProcess = Process.Standby;
			YesNoView.SetActive(false);
		}
	}

	public void TapNO()
	{
		if (MyProcess == Process.Standby)
		{
			SE_AudioPlayer.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_RankSwitch"));
			// Closes the open price box too, since ShowBox_NotClose doesn't close on its own.
			Message.CloseBox();
			YesNoView.SetActive(false);
		}
	}
}
