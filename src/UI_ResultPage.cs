/*
 * Runs the end-of-round result screen for a vocabulary quiz. It scores the finished round, saves
 * the best score, stars, stage unlocks and coins in PlayerPrefs, and then animates the outcome.
 * Show computes and saves everything through ResultCal, then starts the ResultPageShow coroutine,
 * which ends by setting MyProcess to Result. MyProcess gates the button handlers: ResultNext flips
 * to the word review list, where rows can play a voice clip or add a word to a custom or user
 * book, and WordReviewNext or Replay leave the scene after saving changed word data. A visit
 * counter kept in PlayerPrefs and incremented in Start decides when ads, the reward button and the
 * rating prompt appear.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class UI_ResultPage : MonoBehaviour {

	/// <summary>
	/// Screen phases used as an input gate: Ready while results animate, Result when the result
	/// page accepts ResultNext, WordReview when the list accepts taps, and wait while a transition
	/// coroutine runs, so repeated taps during a transition are ignored.
	/// </summary>
	public enum Process
	{
		Ready,
		Result,
		WordReview,
		wait
	}
	public Process MyProcess = Process.Ready;

	/// <summary>
	/// Words of the round. EnglishList, ChineseList and DescriptionList are read by the same index,
	/// so they must line up, and review row i reads entry i.
	/// </summary>
	public VocabularyData QuestionData;

	//Result
	int result_CorrectRate;
	/// <summary>
	/// Stars earned this round, from 0 to 3. A value of 0 selects the failure presentation and
	/// skips coins, stage unlocks and daily-mission flags.
	/// </summary>
	int result_star;

	/// <summary>
	/// Best score read from PlayerPrefs before this round is compared with it; NewScore turns true
	/// only when the round beats it strictly.
	/// </summary>
	int HighestScore;
	bool NewScore;
	/// <summary>
	/// These flags record that wrong words or custom words were added, so ExitScene and Replay call
	/// SaveData only for the stores that changed.
	/// </summary>
	bool isAddWrongWord;
	bool isAddCustomWord;
	/// <summary>
	/// Coins earned this round, computed in GetMoney and added to the saved Money total.
	/// </summary>
	int money;

	public GameObject ResultPage;
	public Text StageNumberText;
	public UINumber ResultCorrectRateNumber;
	public Text ResultScoreTitle;
	public Text ResultHighestScoreTitle;
	public Text CurrentScore;
	public Text CurrentMoney;
	public GameObject CurrentMoneyObj;
	public GameObject UI_NewScore;
	public GameObject[] UIStar;
	public GameObject UI_Fail;
	public GameObject SuccessFX;
	public GameObject Cat;
	public GameObject Cat2;
	public GameObject Cat3Mask;
	public GameObject Cat3;
	public GameObject CatFail;
	public GameObject CatBackLight1;
	public GameObject CatBackLight2;
	public GameObject CatBackLight3;
	
	public GameObject WordReviewPage;
	public GameObject WordReviewContent;
	public GameObject WordReviewPrefab;
	/// <summary>
	/// Review rows are created once in Start and reused by WordReviewSet; a row's position in this
	/// list equals its question index.
	/// </summary>
	List<UI_WordReview> WordReviewList = new List<UI_WordReview>();
	/// <summary>
	/// Row i is placed at WordReviewsPos + WordReviewsHeight * i, so row 2 sits at (250, -480, 0).
	/// </summary>
	Vector3 WordReviewsPos = new Vector3(250,-100,0);
	Vector3 WordReviewsHeight = new Vector3(0,-190,0);

	public GameObject BlackBG;
	public MessageBox messageBox;

	public AudioClip MU_Result;
	public AudioClip[] SE_Star;
	public AudioClip SE_ClearNormal;
	public AudioClip SE_ClearCrown;
	public AudioClip SE_FailHit;
	public AudioClip SE_Fail;
	public AudioClip SE_OK;
	public AudioClip SE_Add;
	public AudioClip SE_WrongHint;
	public AudioClip SE_GetMoney;
	public AudioClip SE_CostMoney;

	AudioSource SE_AudioPlayer;
	public AudioSource BG_AudioPlayer;
	public AudioSource Voice_AudioPlayer;

	public GameObject RewardButton;
	public GameObject MoneyItem;
	public GameObject Money;
	public GameObject WordViewPort;
	public GameObject YesNoView;
	public Text GetMoneyText;

	/// <summary>
	/// Set by GoADS and cleared when an interstitial ad is actually shown, so the reward button is
	/// not offered in the same visit.
	/// </summary>
	bool ifCanShowAD = false;

	public Image ResultBG;

	/// <summary>
	/// Count of result screens opened, persisted as ADSCount; GoADS acts on multiples of 5, 3 and 8
	/// of it.
	/// </summary>
	private int CurAdTimes;
	public GameObject AddWordHint;

	bool ifCreatBanner = false;
	bool ifCreatInter = false;
	bool ifReplay = false;

	/// <summary>
	/// True when this round unlocks the next stage or completes a chapter for the first time;
	/// GetMoney adds a 100 coin bonus for it.
	/// </summary>
	bool ifNewPass = false;

	public GameObject OtherBookAdd;
	public Button MoveToBookBtn1;
	public Button MoveToBookBtn2;
	public Button MoveToBookBtn3;
	public Button MoveToBookBtn4;
	/// <summary>
	/// Word held between OnAddWord_WordReview and MoveToUserBook while the custom store is full;
	/// WordNum is its row index.
	/// </summary>
	string English;
	string Chinese;
	string Description;
	int WordNum = 0;

	public GameObject ThankView;
	public GameObject ADHintView;

	/// <summary>
	/// Full white, applied to the book buttons that CheckHowManyBookBuy enables.
	/// </summary>
	Color ColorActiveON = new Color(1f,1f,1f,1f);

	// Use this for initialization
	void Start () {
	
		// AudioPlayerSet fetches SE_AudioPlayer from this object, and every sound effect in the
		// class plays through it.
		AudioPlayerSet();
		LanguageSet();

		CreationWordReviewObj();
		// Turning the viewport off and on after the rows are added makes Unity run its disable and
		// enable callbacks again.
		WordViewPort.SetActive(false);
		WordViewPort.SetActive(true);

		// Increment the persisted visit counter once per scene load. For example, a stored 14
		// becomes 15, which is a multiple of both 5 and 3 for GoADS.
		CurAdTimes = PlayerPrefs.GetInt("ADSCount",0) + 1;
		PlayerPrefs.SetInt("ADSCount",CurAdTimes);
	}

	void AudioPlayerSet()
	{
		SE_AudioPlayer = GetComponent<AudioSource>();

		// A stored 0 for a setting mutes that player; a missing key defaults to 1 and leaves the
		// volume unchanged.
		if(PlayerPrefs.GetInt("setting_BG",1) == 0)
		{
			BG_AudioPlayer.volume = 0f;
		}
		if(PlayerPrefs.GetInt("setting_SE",1) == 0)
		{
			SE_AudioPlayer.volume = 0f;
		}
		if(PlayerPrefs.GetInt("setting_OS",1) == 0)
		{
			Voice_AudioPlayer.volume = 0f;
		}
	}

	void CreationWordReviewObj()
	{
		// Page games review 30 words and stage games 10. This row count fixes how many entries
		// WordReviewSet and the handlers expect in QuestionData.
		if(GameData.IsPageGame)
		{
			for(int i=0 ; i<30 ; i++)
			{
				GameObject NewWordReviewObj = Instantiate(WordReviewPrefab) as GameObject;
				NewWordReviewObj.transform.parent = WordReviewContent.transform;
				NewWordReviewObj.transform.localPosition = WordReviewsPos + WordReviewsHeight * i;
				UI_WordReview _UI_WordReview = NewWordReviewObj.GetComponent<UI_WordReview>();

				// Each row reports taps through these events; the handlers ignore them unless
				// MyProcess is WordReview.
				_UI_WordReview.OnAddEvent += OnAddWord_WordReview;
				_UI_WordReview.OnPlayVoiceEvent += OnPlayVoice_WordReview;

				WordReviewList.Add(_UI_WordReview);
			}
		}
		else
		{
			for(int i=0 ; i<10 ; i++)
			{
				GameObject NewWordReviewObj = Instantiate(WordReviewPrefab) as GameObject;
				NewWordReviewObj.transform.parent = WordReviewContent.transform;
				NewWordReviewObj.transform.localPosition = WordReviewsPos + WordReviewsHeight * i;
				UI_WordReview _UI_WordReview = NewWordReviewObj.GetComponent<UI_WordReview>();

				_UI_WordReview.OnAddEvent += OnAddWord_WordReview;
				_UI_WordReview.OnPlayVoiceEvent += OnPlayVoice_WordReview;

				WordReviewList.Add(_UI_WordReview);
			}
		}
	}

	void WordReviewSet()
	{
		if(GameData.IsPageGame)
		{
			// QuestionData.EnglishList must hold at least as many words as there are rows, because
			// entry i is read for every row.
			for(int i=0 ; i<WordReviewList.Count ; i++)
			{
				WordReviewList[i].transform.localPosition = WordReviewsPos + WordReviewsHeight * i;
				WordReviewList[i].DataLoadPageGame(i,QuestionData);

				// Words already in the custom store get a grey add button, the same tint used
				// after a successful add.
				if(CustomWordData.CheckIfExistWord(QuestionData.EnglishList[i]))
				{		
					WordReviewList[i].AddWordBtn.GetComponent<Image>().color  = new Color(0.5f,0.5f,0.5f,1);
				}
			}
		}
		else
		{
			for(int i=0 ; i<WordReviewList.Count ; i++)
			{
				WordReviewList[i].transform.localPosition = WordReviewsPos + WordReviewsHeight * i;
				WordReviewList[i].DataLoad(i,QuestionData);
				
				if(CustomWordData.CheckIfExistWord(QuestionData.EnglishList[i]))
				{		
					WordReviewList[i].AddWordBtn.GetComponent<Image>().color  = new Color(0.5f,0.5f,0.5f,1);
				}
			}
		}
	}

	void LanguageSet()
	{
		// Only "CN" gets the simplified texts; any other language value falls through to the
		// traditional ones.
		if(GameData.UserLanguage == "CN")//使用CHS(簡體中文)
		{
			ResultScoreTitle.text = "本次成绩";
			ResultHighestScoreTitle.text = "获得金币";
			GetMoneyText.text = "看影片拿金币";
		}
		else
		{
			ResultScoreTitle.text = "本次成績";
			ResultHighestScoreTitle.text = "獲得金幣";
			GetMoneyText.text = "看影片拿金幣";
		}
	}

	public void Show()
	{
		// ResultCal must finish first, because the coroutine reads result_star, NewScore,
		// ifNewPass and result_CorrectRate, which it sets.
		ResultCal();
		StartCoroutine(ResultPageShow());
		print("CurAdTimes="+CurAdTimes);
	}

	void ResultCal()
	{
		//Result
		if(GameData.IsPageGame)
		{
			// A page game has 30 questions, so 20 correct gives 200/3 = 66 after integer division.
			// A stage game has 10, so 7 correct gives 70.
			result_CorrectRate = AnsResultData.CorrectCount*10/3;
		}
		else
		{
			result_CorrectRate = AnsResultData.CorrectCount*10;
		}
		

		//Result Star
		if(GameData.IsPageGame)//PageGame
		{
			// Page games need 1600, 2100 or 2700 points, and stage games 550, 700 or 850; three
			// stars also require every answer to be right. For example, a page game with 2200
			// points and 29 correct gets 2 stars. When no threshold is met, or the mode is not 1,
			// 2 or 4, result_star keeps its current value.
			if(GameData.GameMode == 1 || GameData.GameMode == 2 || GameData.GameMode == 4)//Game is Mode 1,2,4
			{
				if(AnsResultData.score>=2700 && AnsResultData.CorrectCount == 30)
				{
					result_star = 3;
				}
				else if(AnsResultData.score>=2100)
				{
					result_star = 2;
				}
				else if(AnsResultData.score>=1600)
				{
					result_star = 1;
				}
			}
		}
		else if(GameData.GameMode == 1)
		{
			if(AnsResultData.score>=850 && AnsResultData.CorrectCount == 10)
			{
				result_star = 3;
			}
			else if(AnsResultData.score>=700)
			{
				result_star = 2;
			}
			else if(AnsResultData.score>=550)
			{
				result_star = 1;
			}
		}
		else if(GameData.GameMode == 2)
		{
			if(AnsResultData.score>=850 && AnsResultData.CorrectCount == 10)
			{
				result_star = 3;
			}
			else if(AnsResultData.score>=700)
			{
				result_star = 2;
			}
			else if(AnsResultData.score>=550)
			{
				result_star = 1;
			}
		}
		else if(GameData.GameMode == 4)
		{
			if(AnsResultData.score>=850 && AnsResultData.CorrectCount == 10)
			{
				result_star = 3;
			}
			else if(AnsResultData.score>=700)
			{
				result_star = 2;
			}
			else if(AnsResultData.score>=550)
			{
				result_star = 1;
			}
		}



		//Save Status

		//Highest Score
		if(GameData.IsPageGame)//PageGame
		{
			//Save Highest Score
			HighestScore = PlayerPrefs.GetInt("Score_Mode"+GameData.GameMode+"_Chap"+GameData.Chapter+"_Page"+GameData.Page,0);
			// Page-game records are keyed by mode, chapter and page; only a strictly higher score
			// overwrites the stored one.
			if(AnsResultData.score > HighestScore)
			{
				PlayerPrefs.SetInt("Score_Mode"+GameData.GameMode+"_Chap"+GameData.Chapter+"_Page"+GameData.Page,AnsResultData.score);
				NewScore = true;
			}

			//Save Star
			int OrdStar = PlayerPrefs.GetInt("Star_Mode"+GameData.GameMode+"_Chap"+GameData.Chapter+"_Page"+GameData.Page,0);
			// Stars are only raised here, so a weaker replay never lowers a saved star count.
			if(result_star > OrdStar)
			{
				PlayerPrefs.SetInt("Star_Mode"+GameData.GameMode+"_Chap"+GameData.Chapter+"_Page"+GameData.Page,result_star);
			}
		}
		else if(GameData.Chapter < 7)
		{
			//Highest Score
			if(GameData.GameMode == 1)//Mode1
			{
				//Save Highest Score
				HighestScore = PlayerPrefs.GetInt("Score_Ch"+GameData.Chapter+"_St"+GameData.Stage,0);
				// Mode 1 stage records use keys without a mode tag, while modes 2 and 4 below
				// insert Mode2 or Mode4 into the same pattern.
				if(AnsResultData.score > HighestScore)
				{
					PlayerPrefs.SetInt("Score_Ch"+GameData.Chapter+"_St"+GameData.Stage,AnsResultData.score);
					NewScore = true;
				}

				//Save Star
				int OrdStar = PlayerPrefs.GetInt("Star_Ch"+GameData.Chapter+"_St"+GameData.Stage,0);
				// Only the gain is added to the chapter total: an old record of 1 star and a new
				// result of 3 add 2. UpdateChangeScore then runs on the new totals.
				if(result_star > OrdStar)
				{
					switch (GameData.Chapter)
					{
						case 0:
							CountAllScore.AllStarChap0_M1 = CountAllScore.AllStarChap0_M1 + (result_star-OrdStar);
							break;
						case 1:
							CountAllScore.AllStarChap1_M1 = CountAllScore.AllStarChap1_M1 + (result_star-OrdStar);
							break;
						case 2:
							CountAllScore.AllStarChap2_M1 = CountAllScore.AllStarChap2_M1 + (result_star-OrdStar);
							break;
						case 3:
							CountAllScore.AllStarChap3_M1 = CountAllScore.AllStarChap3_M1 + (result_star-OrdStar);
							break;
						case 4:
							CountAllScore.AllStarChap4_M1 = CountAllScore.AllStarChap4_M1 + (result_star-OrdStar);
							break;
						case 5:
							CountAllScore.AllStarChap5_M1 = CountAllScore.AllStarChap5_M1 + (result_star-OrdStar);
							break;
						case 6:
							CountAllScore.AllStarChap6_M1 = CountAllScore.AllStarChap6_M1 + (result_star-OrdStar);
							break;
					}

					PlayerPrefs.SetInt("Star_Ch"+GameData.Chapter+"_St"+GameData.Stage,result_star);

					
					
					CountAllScore.UpdateChangeScore();
				}

				//Save LastStage
				if(result_star>=1)
				{
					// A next-stage star key that is missing reads as -1. The first pass writes 0
					// for it, which marks the stage open, and records it as LastStage; later
					// replays read 0 or more and skip this step.
					if(GameData.Stage<=99)
					{
						if(PlayerPrefs.GetInt("Star_Ch"+GameData.Chapter+"_St"+(GameData.Stage+1),-1) <= -1)
						{
							ifNewPass = true;
							PlayerPrefs.SetInt("Star_Ch"+GameData.Chapter+"_St"+(GameData.Stage+1),0);
							PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",GameData.Stage+1);
							GameData.ifPassStage = true;
						}
					}

					// Chapter 0 ends at stage 70 and the other chapters at 100. The first pass of
					// the final stage sets the Done flag (a missing key reads 0) and pins
					// LastStage to the final stage; in mode 1, chapter 0 also clears ifPassStage.
					if(GameData.Chapter == 0)
					{
						if(GameData.Stage==70)
						{
							GameData.ifPassStage = false;
							if(PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done") == 0)
							{
								ifNewPass = true;
								PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done",1);
							}
							PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",70);
						}
					}
					else
					{
						if(GameData.Stage == 100)
						{
							if(PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done") == 0)
							{
								ifNewPass = true;
								PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done",1);
							}
							PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",100);
						}
					}
				}
			}
			else if(GameData.GameMode == 2)
			{
				//Save Highest Score
				HighestScore = PlayerPrefs.GetInt("Score_Mode2Ch"+GameData.Chapter+"_St"+GameData.Stage,0);
				if(AnsResultData.score > HighestScore)
				{
					PlayerPrefs.SetInt("Score_Mode2Ch"+GameData.Chapter+"_St"+GameData.Stage,AnsResultData.score);
					NewScore = true;
				}

				//Save Star
				int OrdStar = PlayerPrefs.GetInt("Star_Mode2Ch"+GameData.Chapter+"_St"+GameData.Stage,0);
				if(result_star > OrdStar)
				{
					switch (GameData.Chapter)
					{
					case 0:
						CountAllScore.AllStarChap0_M2 = CountAllScore.AllStarChap0_M2 + (result_star-OrdStar);
						break;
					case 1:
						CountAllScore.AllStarChap1_M2 = CountAllScore.AllStarChap1_M2 + (result_star-OrdStar);
						break;
					case 2:
						CountAllScore.AllStarChap2_M2 = CountAllScore.AllStarChap2_M2 + (result_star-OrdStar);
						break;
					case 3:
						CountAllScore.AllStarChap3_M2 = CountAllScore.AllStarChap3_M2 + (result_star-OrdStar);
						break;
					case 4:
						CountAllScore.AllStarChap4_M2 = CountAllScore.AllStarChap4_M2 + (result_star-OrdStar);
						break;
					case 5:
						CountAllScore.AllStarChap5_M2 = CountAllScore.AllStarChap5_M2 + (result_star-OrdStar);
						break;
					case 6:
						CountAllScore.AllStarChap6_M2 = CountAllScore.AllStarChap6_M2 + (result_star-OrdStar);
						break;
					}
					PlayerPrefs.SetInt("Star_Mode2Ch"+GameData.Chapter+"_St"+GameData.Stage,result_star);

					CountAllScore.UpdateChangeScore();
				}

				//Save LastStage
				if(result_star>=1)
				{
					// Same unlock rule as mode 1, combined into one condition.
					if(GameData.Stage<=99 && PlayerPrefs.GetInt("Star_Mode2Ch"+GameData.Chapter+"_St"+(GameData.Stage+1),-1) <= -1)
					{
						ifNewPass = true;
						PlayerPrefs.SetInt("Star_Mode2Ch"+GameData.Chapter+"_St"+(GameData.Stage+1),0);
						PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",GameData.Stage+1);
						GameData.ifPassStage = true;
					}

					if(GameData.Chapter == 0)
					{
						if(GameData.Stage==70)
						{
							if(PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done") == 0)
							{
								ifNewPass = true;
								PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done",1);
							}
							PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",70);
						}
					}
					else
					{
						if(GameData.Stage == 100)
						{
							if(PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done") == 0)
							{
								ifNewPass = true;
								PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done",1);
							}
							PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",100);
						}
					}
				}
			}
			else if(GameData.GameMode == 4)
			{
				//Save Highest Score
				HighestScore = PlayerPrefs.GetInt("Score_Mode4Ch"+GameData.Chapter+"_St"+GameData.Stage,0);
				if(AnsResultData.score > HighestScore)
				{
					PlayerPrefs.SetInt("Score_Mode4Ch"+GameData.Chapter+"_St"+GameData.Stage,AnsResultData.score);
					NewScore = true;
				}

				//Save Star
				int OrdStar = PlayerPrefs.GetInt("Star_Mode4Ch"+GameData.Chapter+"_St"+GameData.Stage,0);
				if(result_star > OrdStar)
				{
					switch (GameData.Chapter)
					{
					case 0:
						// Mode 4 stars are added to the _M3 chapter totals.
						CountAllScore.AllStarChap0_M3 = CountAllScore.AllStarChap0_M3 + (result_star-OrdStar);
						break;
					case 1:
						CountAllScore.AllStarChap1_M3 = CountAllScore.AllStarChap1_M3 + (result_star-OrdStar);
						break;
					case 2:
						CountAllScore.AllStarChap2_M3 = CountAllScore.AllStarChap2_M3 + (result_star-OrdStar);
						break;
					case 3:
						CountAllScore.AllStarChap3_M3 = CountAllScore.AllStarChap3_M3 + (result_star-OrdStar);
						break;
					case 4:
						CountAllScore.AllStarChap4_M3 = CountAllScore.AllStarChap4_M3 + (result_star-OrdStar);
						break;
					case 5:
						CountAllScore.AllStarChap5_M3 = CountAllScore.AllStarChap5_M3 + (result_star-OrdStar);
						break;
					case 6:
						CountAllScore.AllStarChap6_M3 = CountAllScore.AllStarChap6_M3 + (result_star-OrdStar);
						break;
					}

					PlayerPrefs.SetInt("Star_Mode4Ch"+GameData.Chapter+"_St"+GameData.Stage,result_star);

					CountAllScore.UpdateChangeScore();
				}

				//Save LastStage
				if(result_star>=1)
				{
					if(GameData.Stage<=99 && PlayerPrefs.GetInt("Star_Mode4Ch"+GameData.Chapter+"_St"+(GameData.Stage+1),-1) <= -1)
					{
						ifNewPass = true;
						PlayerPrefs.SetInt("Star_Mode4Ch"+GameData.Chapter+"_St"+(GameData.Stage+1),0);
						PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",GameData.Stage+1);
						GameData.ifPassStage = true;
					}

					if(GameData.Chapter == 0)
					{
						if(GameData.Stage==70)
						{
							if(PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done") == 0)
							{
								ifNewPass = true;
								PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done",1);
							}
							PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",70);
						}
					}
					else
					{
						if(GameData.Stage == 100)
						{
							if(PlayerPrefs.GetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done") == 0)
							{
								ifNewPass = true;
								PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"Done",1);
							}
							PlayerPrefs.SetInt("Chapter"+GameData.Chapter+"Mode"+GameData.GameMode+"LastStage",100);
						}
					}
				}
			}
		}

		// This chapter 9 block runs independently of the branches above. It keeps separate score
		// and star keys per stage, records only rounds with at least one star, and adds the star
		// gain to AllGetStarMission.
		if(GameData.Chapter == 9 && result_star>=1)
		{
			//Highest Score
			HighestScore = PlayerPrefs.GetInt("Score_Mission"+GameData.Stage,0);
			if(AnsResultData.score > HighestScore)
			{
				PlayerPrefs.SetInt("Score_Mission"+GameData.Stage,AnsResultData.score);
				NewScore = true;
			}
			
			//Save Star
			int OrdStar = PlayerPrefs.GetInt("Star_Mission"+GameData.Stage,0);
			if(result_star > OrdStar)
			{
				PlayerPrefs.SetInt("Star_Mission"+GameData.Stage,result_star);
				print("CountAllScore.AllGetStarMission="+CountAllScore.AllGetStarMission);
				print("result_star-OrdStar="+(result_star-OrdStar));
				CountAllScore.AllGetStarMission = CountAllScore.AllGetStarMission + (result_star-OrdStar);
				print("CountAllScore.AllGetStarMission="+CountAllScore.AllGetStarMission);
			}
		}

		
		// Write every PlayerPrefs change above to disk before the mission and wrong-word
		// bookkeeping runs.
		PlayerPrefs.Save();

		CheckMisison();
		CheckWrongWord();
	}

	void CheckMisison()
	{
		// Any starred round sets the daily-mission flag for its mode and, for chapters 7, 9 and
		// 10, the flag for that chapter type; this code only sets these flags and never clears
		// them.
		if(result_star>=1)
		{
			if(GameData.GameMode == 1)
			{
				UI_DayMission.PlayMode1 = true;
				Debug.Log("PlayMode1 =true");
			}
			if(GameData.GameMode == 2)
			{
				UI_DayMission.PlayMode2 = true;
				Debug.Log("PlayMode2 =true");
			}
			if(GameData.GameMode == 4)
			{
				UI_DayMission.PlayMode3 = true;
				Debug.Log("PlayMode3 =true");
			}
			if(GameData.Chapter == 9)
			{
				UI_DayMission.PlayTheme = true;
				Debug.Log("PlayTheme =true");
			}
			if(GameData.Chapter == 7)
			{
				UI_DayMission.PlayCustomWord = true;
				Debug.Log("PlayCustomWord =true");
			}
			if(GameData.Chapter == 10)
			{
				UI_DayMission.PlayUserWord = true;
				Debug.Log("PlayUserWord =true");
			}
		}
	}

	IEnumerator ResultPageShow()
	{
		BlackBG.SetActive(true);

		SetMoney();
		MoneyItem.SetActive(true);



		CurrentScore.text = ""+AnsResultData.score;

		// Page games show the range of their page, so page 3 shows 41-60; stage games show the
		// stage number; chapters 7 and above show dashes.
		if(GameData.Chapter < 7)//Quiz game
		{
			if(GameData.IsPageGame)
			{
				switch(GameData.Page)
				{
					case 1: StageNumberText.text = "1-20";
							break;
					case 2: StageNumberText.text = "21-40";
							break;
					case 3: StageNumberText.text = "41-60";
							break;
					case 4: StageNumberText.text = "61-80";
							break;
					case 5: StageNumberText.text = "81-100";
							break;
				}
			}
			else
			{
				StageNumberText.text = ""+GameData.Stage;
			}
			// The coin field shows a placeholder until GetMoney writes the real amount.
			CurrentMoney.text = "?";
		}
		else
		{
			StageNumberText.text = "--";
			CurrentMoney.text = "--";
		}



		// Reset the counter to 0 so NumberTo animates up to the rate over 0.5 seconds.
		ResultCorrectRateNumber.SetNumber(0);

		// Failure path: hide the star row, swap the background sprite loaded from Resources, show
		// the failing cat, then play the hit and fail sounds around a shake of the page.
		if(result_star == 0)
		{
			//Result - star
			UIStar[0].transform.parent.gameObject.SetActive(false);
			CurrentMoney.text = "--";


			//Create Cat
			ResultBG.sprite = Resources.Load<Sprite>("LoadImage/ResultBG2");
			Cat.gameObject.SetActive(false);
			CatFail.SetActive(true);



			ResultPage.SetActive(true);

			//BG Music
			yield return new WaitForSeconds(0.5f);
			BG_AudioPlayer.clip = MU_Result;
			BG_AudioPlayer.Play();

			//Result - CorrectRate
			ResultCorrectRateNumber.NumberTo(0.5f,result_CorrectRate);
			yield return new WaitForSeconds(0.25f);

			//Result - New Score
			if(NewScore)
			{
				UI_NewScore.SetActive(true);
			}


			UI_Fail.SetActive(true);
			yield return new WaitForSeconds(0.2f);



			iTween.ShakePosition(ResultPage,new Vector3(5,5,5),1);
			iTween.ShakeRotation(ResultPage,new Vector3(0,0,3),1);

			SE_AudioPlayer.PlayOneShot(SE_FailHit);
			yield return new WaitForSeconds(0.8f);

			SE_AudioPlayer.PlayOneShot(SE_Fail);
		}
		else
		{
			// Success path: stars appear one by one every 0.5 seconds, each swapping in the next
			// cat pose. The crown sound needs three stars and a full correct count of 10 or 30;
			// otherwise the normal clear sound plays.
			ResultPage.SetActive(true);


			//BG Music
			yield return new WaitForSeconds(0.5f);
			BG_AudioPlayer.clip = MU_Result;
			BG_AudioPlayer.Play();

			//Result - CorrectRate
			ResultCorrectRateNumber.NumberTo(0.5f,result_CorrectRate);
			yield return new WaitForSeconds(0.5f);


			//Result - Star
			if(result_star>=1)
			{
				SE_AudioPlayer.PlayOneShot(SE_Star[0]);
				Cat.GetComponent<Tool_iTween>().ScaleSet();
				UIStar[0].SetActive(true);
				yield return new WaitForSeconds(0.5f);
			}
			if(result_star>=2)
			{
				SE_AudioPlayer.PlayOneShot(SE_Star[1]);
				Cat.gameObject.SetActive(false);
				Cat2.gameObject.SetActive(true);
				Cat2.GetComponent<Tool_iTween>().ScaleSet();
				UIStar[1].SetActive(true);
				yield return new WaitForSeconds(0.5f);
			}
			if(AnsResultData.CorrectCount == 10 || AnsResultData.CorrectCount == 30)
			{
				if(result_star>=3)
				{
					SE_AudioPlayer.PlayOneShot(SE_Star[2]);
					Cat2.gameObject.SetActive(false);
					Cat3Mask.gameObject.SetActive(true);
					Cat3.gameObject.SetActive(true);
					Cat3.GetComponent<Tool_iTween>().ScaleSet();
					UIStar[2].SetActive(true);
					yield return new WaitForSeconds(0.5f);

					SE_AudioPlayer.PlayOneShot(SE_ClearCrown);
				}
				else
				{
					SE_AudioPlayer.PlayOneShot(SE_ClearNormal);
				}
			}
			else
			{
				SE_AudioPlayer.PlayOneShot(SE_ClearNormal);
			}



			//Result - New Score
			if(NewScore)
			{
				UI_NewScore.SetActive(true);
			}



			// One back light matches the star count, which is 1 to 3 in this branch.
			switch (result_star)
			{
				case 1:
						CatBackLight1.gameObject.SetActive(true);
						break;
				case 2: 
						CatBackLight2.gameObject.SetActive(true);
						break;
				case 3:
						CatBackLight3.gameObject.SetActive(true);
						break;
			}
		}

		//Get  Money
		if(result_star>=1)
		{
			// Coins are awarded only for starred rounds in chapters up to 7, chapter 9 and chapter
			// 10. In that case GetMoney sets MyProcess to Result itself; otherwise it is set here
			// after 0.3 seconds.
			if(GameData.Chapter <= 7 || GameData.Chapter == 9 || GameData.Chapter == 10)
			{
				StartCoroutine("GetMoney");
			}
			else
			{
				yield return new WaitForSeconds(0.3f);
				MyProcess = Process.Result;
			}
		}
		else
		{
			yield return new WaitForSeconds(0.3f);
			MyProcess = Process.Result;
		}
	}

	IEnumerator GetMoney()
	{
		yield return new WaitForSeconds(0.2f);

		SE_AudioPlayer.PlayOneShot(SE_CostMoney);

		// Coins are a tenth of the score (integer division), plus 100 for a new pass and 50 for
		// three stars, halved in chapter 10. For example, 780 points on a first pass with 2 stars
		// gives 78 + 100 = 178, or 89 in chapter 10.
		money = money + AnsResultData.score/10;

		if(ifNewPass)
		{
			money = money + 100;
		}
		if(result_star == 3)
		{
			money = money + 50;
		}

		if(GameData.Chapter == 10)
		{
			money = money/2;
		}

		iTween.ScaleTo(CurrentMoney.gameObject,new Vector2(1.3f,1.3f),0.4f);
		CurrentMoney.text = ""+money;

		// Add the round's coins to the saved total, then refresh the displayed balance.
		PlayerPrefs.SetInt("Money",money+PlayerPrefs.GetInt("Money"));
		SetMoney();

		yield return new WaitForSeconds(0.4f);


		iTween.ScaleTo(CurrentMoney.gameObject,new Vector2(1f,1f),0.2f);

		
		// ResultNext accepts input only from this point.
		MyProcess = Process.Result;
	}

	IEnumerator WordReviewShow()
	{
		// Fill the rows before the flip so the list is populated when it appears.
		WordReviewSet();

		// Rotate the result page edge-on over 0.3 seconds, then hide it and bring the review page
		// in.
		ResultPage.GetComponent<Tool_iTween>().RotateTo(new Vector3(0,90,0),0.3f,iTween.EaseType.easeInSine);
		yield return new WaitForSeconds(0.3f);

		ResultPage.SetActive(false);
		WordReviewPage.GetComponent<Tool_iTween>().RotationSet();
		WordReviewPage.transform.localPosition = new Vector3(0,0,0);
		yield return new WaitForSeconds(0.5f);

		// Open review input, then let GoADS decide on ads and prompts for this visit.
		MyProcess = Process.WordReview;
		GoADS();
	}

	public void TapYES()
	{
		// Open the store page for the running platform and for the IsPro build, then replace the
		// prompt with the thank-you view.
		switch (Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:
				if(GameData.IsPro)
				{
					Application.OpenURL("https://itunes.apple.com/app/idYOUR_PRO_APP_ID");
				}
				else
				{
					Application.OpenURL("https://itunes.apple.com/app/idYOUR_APP_ID");
				}
				break;
			
			default:
				if(GameData.IsPro)
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PRO_PACKAGE_ID");
				}
				else
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID");
				}
				break;
		}
		YesNoView.SetActive(false);
		ThankView.SetActive(true);
	}

	public void TapNO()
	{
		YesNoView.SetActive(false);
	}

	public void TapThankViewBtn()
	{
		ThankView.SetActive(false);
		// Closing the thank-you view grants 3000 coins and sets IfGoReview40, which stops GoADS
		// from offering the prompt again.
		messageBox.ShowRewardBox("獲得 3000 貓金幣!");
		PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+3000);
		PlayerPrefs.SetInt("IfGoReview40",1);
		SE_AudioPlayer.PlayOneShot((AudioClip)Resources.Load("Sound/SE/spend_coin"));
		SetMoney();
	}


	void CheckWrongWord()
	{
		// Only stage games outside chapter 10 log mistakes. AnsCorrect must have an entry for
		// every word in EnglishList.
		if(!GameData.IsPageGame && GameData.Chapter != 10)
		{
			for(int i=0 ; i<QuestionData.EnglishList.Count ; i++)
			{
				if(AnsResultData.AnsCorrect[i] == false)
				{
					// Mark WrongWordData as changed so it is saved on exit.
					isAddWrongWord = true;
					WrongWordData.AddWrongWord(QuestionData.EnglishList[i],QuestionData.ChineseList[i],QuestionData.DescriptionList[i]);
				}
			}
		}
	}

	void OnPlayVoice_WordReview(UI_WordReview WordReview)
	{
		if(MyProcess == Process.WordReview)
		{
			// Voice clips are looked up in Resources by the row's displayed word; a word without a
			// clip plays nothing.
			AudioClip tempAudio = (AudioClip)Resources.Load("Sound/Voice/"+WordReview.Word.text);
			if(tempAudio != null)
			{
				Voice_AudioPlayer.PlayOneShot(tempAudio);
			}
		}
	}
	
	void OnAddWord_WordReview(UI_WordReview WordReview)
	{
		if(MyProcess == Process.WordReview)
		{
			// AddCustomWord returns 1 when the word is added and -1 when the store is full; any
			// other value is reported as already present. The row id indexes the question lists.
			int Result = CustomWordData.AddCustomWord(QuestionData.EnglishList[WordReview.id],
			                                          QuestionData.ChineseList[WordReview.id],
			                                          QuestionData.DescriptionList[WordReview.id]);
			print("WordReview.id="+WordReview.id);
			WordNum = WordReview.id;
			string tempString = "";
			
			switch (Result)
			{
				case 1: SE_AudioPlayer.PlayOneShot(SE_Add);
						AddWordHint.SetActive(false);
						isAddCustomWord = true;
				WordReviewList[WordReview.id].AddWordBtn.GetComponent<Image>().color = new Color(0.5f,0.5f,0.5f,1);

				// AddWordHint is switched off and then on, so a repeated add activates it again.
				AddWordHint.SetActive(true);					
						break;

				default: SE_AudioPlayer.PlayOneShot(SE_WrongHint);
						if(GameData.UserLanguage == "CN")
				{
					tempString = "字库已存在此单字！";
				}
				else
				{
					tempString = "字庫已存在此單字！";
				}
						messageBox.ShowBox_AutoClose(tempString,0.3f);
						break;

				// If no extra book was bought, a full store just shows the full message. Otherwise
				// the word is stored in English, Chinese, Description and WordNum, and the book
				// picker opens; MoveToUserBook reads those fields.
				case -1:
						//Check
						if(PlayerPrefs.GetInt("HowManyBookBuy",0) == 0)
						{
							SE_AudioPlayer.PlayOneShot(SE_WrongHint);
							if(GameData.UserLanguage == "CN")
							{
								tempString = "字库空间已满！";
							}
							else
							{
								tempString = "字庫空間已滿！";
							}
							messageBox.ShowBox_AutoClose(tempString,0.3f);
						}
						else
						{
							English = QuestionData.EnglishList[WordReview.id];
							Chinese = QuestionData.ChineseList[WordReview.id];
							Description = QuestionData.DescriptionList[WordReview.id];
							print("CurWord="+English+Chinese+Description);
							CheckHowManyBookBuy();
							OtherBookAdd.SetActive(true);
						}
						break;
			}
		}
	}


	public void CloseOtherBookAdd()
	{
		OtherBookAdd.SetActive(false);
	}

	/// <summary>
	/// Enables the first N book buttons for N books bought, from 1 to 4, so 2 enables buttons 1 and
	/// 2. It only turns buttons on, and other counts change nothing.
	/// </summary>
	void CheckHowManyBookBuy()//固定 先BOOK1 開始  
	{
		switch (PlayerPrefs.GetInt("HowManyBookBuy",0))
		{
			case 1: MoveToBookBtn1.image.color = ColorActiveON;
					MoveToBookBtn1.interactable = true;
					break;
			
			case 2: MoveToBookBtn1.image.color = ColorActiveON;
					MoveToBookBtn1.interactable = true;
					MoveToBookBtn2.image.color = ColorActiveON;
					MoveToBookBtn2.interactable = true;
					break;
			
			case 3: MoveToBookBtn1.image.color = ColorActiveON;
					MoveToBookBtn1.interactable = true;
					MoveToBookBtn2.image.color = ColorActiveON;
					MoveToBookBtn2.interactable = true;
					MoveToBookBtn3.image.color = ColorActiveON;
					MoveToBookBtn3.interactable = true;
					break;
			
			case 4: MoveToBookBtn1.image.color = ColorActiveON;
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

	/// <summary>
	/// Adds the stored word to the chosen book and saves that book. Result codes follow the custom
	/// store: 1 added, 0 already present, -1 full. A ToWhichBook outside 1 to 4 leaves Result at 0.
	/// </summary>
	public void MoveToUserBook(int ToWhichBook)
	{
		string tempString = "";
		int Result = 0;

		switch(ToWhichBook)
		{
		case 1:Result = UserWordData1.AddUserWordData1(English,Chinese,Description);
					print(Result);
					UserWordData1.SaveData();
					break;
					
		case 2:Result = UserWordData2.AddUserWordData2(English,Chinese,Description);
					UserWordData2.SaveData();
					break;
					
		case 3:Result = UserWordData3.AddUserWordData3(English,Chinese,Description);
					UserWordData3.SaveData();
					break;
					
		case 4:Result = UserWordData4.AddUserWordData4(English,Chinese,Description);
					UserWordData4.SaveData();
					break;
		}
		switch (Result)
		{
			case 1: SE_AudioPlayer.PlayOneShot(SE_Add);
				AddWordHint.SetActive(false);
				isAddCustomWord = true;
				// WordNum, set in OnAddWord_WordReview, picks the row whose add button turns grey.
				WordReviewList[WordNum].AddWordBtn.GetComponent<Image>().color = new Color(0.5f,0.5f,0.5f,1);
				
				OtherBookAdd.SetActive(false);
				AddWordHint.SetActive(true);	
				
				break;
				
			case 0: SE_AudioPlayer.PlayOneShot(SE_WrongHint);
				if(GameData.UserLanguage == "CN")
				{
					tempString = "字库已存在此单字！";
				}
				else
				{
					tempString = "字庫已存在此單字！";
				}
				messageBox.ShowBox_AutoClose(tempString,0.3f);
				break;
				
			case -1://Check
				SE_AudioPlayer.PlayOneShot(SE_WrongHint);
					if(GameData.UserLanguage == "CN")
					{
						tempString = "字库空间已满！";
					}
					else
					{
						tempString = "字庫空間已滿！";
					}
					messageBox.ShowBox_AutoClose(tempString,0.3f);
				break;
		}
	}

	public void ResultNext()
	{
		// Accepted only after the result animation finishes; switching to wait at once drops
		// further taps during the flip.
		if(MyProcess == Process.Result)
		{
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot(SE_OK);
			StartCoroutine(WordReviewShow());
		}
	}

	public void WordReviewNext()
	{
		if(MyProcess == Process.WordReview)
		{
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot(SE_OK);
			StartCoroutine(ExitScene());
		}
	}

	public void Replay()
	{
		// Save the changed word stores before reloading through the loading scene.
		if(MyProcess == Process.WordReview)
		{
			MyProcess = Process.wait;
			SE_AudioPlayer.PlayOneShot(SE_OK);

			//Save Data
			if(isAddCustomWord)
			{
				CustomWordData.SaveData();
			}
			if(isAddWrongWord)
			{
				WrongWordData.SaveData();
			}

			SceneManager.LoadScene("Scene_Loading");
		}
	}

	/// <summary>
	/// Fade the camera and music over 0.3 seconds and save the changed word stores. Then load the
	/// scene for the chapter: 7, 9 and 10 have their own scenes, and every other chapter goes to
	/// the menu.
	/// </summary>
	IEnumerator ExitScene()
	{
		MyProcess = Process.wait;
		iTween.CameraFadeTo(1,0.3f);
		iTween.AudioTo(BG_AudioPlayer.gameObject,0,1,0.3f);

		//Save Data
		if(isAddCustomWord)
		{
			CustomWordData.SaveData();
		}
		if(isAddWrongWord)
		{
			WrongWordData.SaveData();
		}
		
		yield return new WaitForSeconds(0.3f);

		if(GameData.Chapter == 7)
		{
			SceneManager.LoadScene("Scene_CustomWord");
		}
		else if(GameData.Chapter == 9)
		{
			SceneManager.LoadScene("Scene_Mission");
		}
		else if(GameData.Chapter == 10)
		{
			SceneManager.LoadScene("Scene_UserBuildWord");
		}
		else
		{
			SceneManager.LoadScene("Scene_Menu");
		}
	}


	public void showRewardADS()
	{
		// Hide the button at once. The ad plays only if the rewarded placement is ready, while the
		// hint view opens either way.
		RewardButton.SetActive(false);
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions {
				resultCallback = HandleShowResult
			};
			Advertisement.Show("rewardedVideo", options);
		}
		ADHintView.SetActive(true);
	}
	
	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		// A finished ad adds 300 coins to the saved total; a skipped ad grants nothing.
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			
			//show your reward
			if(GameData.UserLanguage == "CN")
			{
				messageBox.ShowRewardBox("获得金币300！");
				SE_AudioPlayer.PlayOneShot(SE_CostMoney);
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+300);
			}
			else
			{
				messageBox.ShowRewardBox("獲得金幣300！");
				SE_AudioPlayer.PlayOneShot(SE_CostMoney);
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+300);
			}
			
			SetMoney();
			
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			// On failure the saved counter drops back by one, to its value before this scene's
			// increment in Start.
			PlayerPrefs.SetInt("ADSCount",CurAdTimes-1);
			if(GameData.UserLanguage == "CN")
			{
				messageBox.ShowBox("读取广告失败，请稍后再试。\n或将游戏完整关闭后，重开APP");
			}
			else
			{
				messageBox.ShowBox("讀取廣告失敗，請稍後再試。\n或將遊戲完整關閉後，重開APP");
			}
			break;
		}
	}

	void SetMoney()
	{
		// Deactivate and reactivate the balance object, then write the saved total, or 0 if none
		// is stored.
		Money.SetActive(false);
		Money.SetActive(true);
		Money.GetComponent<Text>().text = ""+PlayerPrefs.GetInt("Money",0);
	}

	void GoADS()
	{

		ifCanShowAD = true;

		// An interstitial ad runs on every 5th visit unless ads were removed or GameData.FirstOpen
		// is still true, and only if an ad is ready.
		if(PlayerPrefs.GetInt("RemoveADS",0)==0)
		{
			if(CurAdTimes%5==0)
			{
				if(!GameData.FirstOpen)
				{
					Debug.Log("[[ ◎◎◎◎ ShowUnityADS ◎◎◎◎ ]]");
					
					if (Advertisement.IsReady())
					{
						Advertisement.Show();
						ifCanShowAD = false;
					}
				}
			}
		}

		
		// The reward button appears on every 3rd visit unless an interstitial just played. Visit
		// 15, for example, gets the button only if no ad was ready.
		if(ifCanShowAD)
		{
			if(CurAdTimes%3==0)
			{
				RewardButton.SetActive(true);
				print("[[ ◎◎◎◎ ShowReward ◎◎◎◎ ]]");
			}
		}

		// Every 8th visit offers the rating prompt until IfGoReview40 or NewReview is set.
		if(PlayerPrefs.GetInt("IfGoReview40",0) == 0)
		{
			if(CurAdTimes%8==0)
			{
				if(PlayerPrefs.GetInt("NewReview",0) == 0)
				{
					YesNoView.SetActive(true);
				}
			}
		}
		else
		{
			Debug.Log("Already Reviewed");
		}




		// Clear the flag so later visits in the same run can show interstitials.
		GameData.FirstOpen = false;
	}
}
