/*
 * Drives the mission-select screen: a grid of 20 reusable buttons shows one page of missions, and
 * the player can unlock, inspect and start a mission. Start loads shared GameData if needed,
 * builds the buttons, applies language and volume settings, shows money and overall star progress,
 * then opens the saved page. Every tap handler is gated by MyProcess, so input only takes effect
 * in Standby. Unlock state, money, scores and stars live in PlayerPrefs keys built from the
 * mission number. Chosen chapter, stage and mode are passed to the next scene through GameData
 * static fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Parse;

public class Main_Mission : MonoBehaviour {

	/// <summary>
	/// Ready is the field's default value until Start or InScene sets Standby; handlers switch to
	/// wait while they run and restore Standby when done.
	/// </summary>
	public enum Process{
		Ready,
		Standby,
		wait,
	}
	Process MyProcess;


	public AudioSource Player_BG;
	public AudioSource Player_SE;
	public MessageBox messageBox;
	public Text Money;

	public Text MissionTitle;
	public Text MissionDiscribe;

	public GameObject StartMenu;
	public Text MenuMissionName;
	public GameObject YesNoView;
	/// <summary>
	/// Set by TapBtn for a locked mission and read by TapYesBuy, so the Yes/No dialog must follow a
	/// tap on a locked button.
	/// </summary>
	int price;
	/// <summary>
	/// Mission number (1-based, across all pages) of the last tapped button; 0 until a button is
	/// tapped.
	/// </summary>
	int CurMissionNum;

	public GameObject MenuStar1;
	public GameObject MenuStar2;
	public GameObject MenuStar3;

	public RectTransform PAGEON;
	public Text Score;

	/// <summary>
	/// Only 20 buttons exist; each page change rebinds the same buttons to different mission
	/// numbers.
	/// </summary>
	List<UI_MissionButton> ButtonList=new List<UI_MissionButton>();
	public GameObject BtnPrefab;
	public RectTransform ScrollContent;
	public Text PercentText;
	public RectTransform BarImage;

	public UI_WordPreview MyWordPreview;
	public RectTransform MainUI;
	public RectTransform TeachView;
	public GameObject teachcat;

	// Use this for initialization
	void Start () {
		StartCoroutine (InScene ());

		UIInitialize ();
		// GameData must be loaded before buttons and page state read from it.
		if (!GameData.InitialLoad) GameData.DataInitialLoad ();

		////build mapView
		CreateMissionBtn ();
		LanguageSet ();
		AudioPlayerSet ();
		Money.text = "" + PlayerPrefs.GetInt ("Money", 0);
		// SetPercentage sets Standby immediately, which lets the TapPage call below pass its
		// Standby guard during Start.
		SetPercentage ();
		TapPage (GameData.MissionPage);
	}

	void UIInitialize(){
		// Screens taller than 1.84:1 get the whole UI shrunk to 85% and the cat hidden;
		// SetPercentage uses the same threshold for a thinner bar.
		if (GameData.UserScreenRatio > 1.84f) {
			MainUI.localScale=new Vector2 (0.85f, 0.85f);
			TeachView.transform.localScale = new Vector2 (0.85f, 0.85f);
			teachcat.SetActive (false);
			Debug.Log ("長比例螢幕適配!");
		}
	}
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (MyProcess == Process.Standby) {
				Exit ();
			}
		}
	}


	void SetPercentage(){
		print ("CountAllScore.AllGetStarMission="+CountAllScore.AllGetStarMission);
		// Collected stars over 300 give the fraction: 150 stars gives 0.5, shown as "50.0%" and a
		// 240-unit-wide bar.
		float percent = CountAllScore.AllGetStarMission / 300f;
		PercentText.text = "" + (percent*100f).ToString("0.0") + "%";

		if (GameData.UserScreenRatio > 1.84f) {
			BarImage.sizeDelta = new Vector2 (480f * percent, 12f);
		} else {
			BarImage.sizeDelta = new Vector2 (480f * percent, 28f);
		}

		MyProcess = Process.Standby;
	}

	void CreateMissionBtn(){
		print ("開始創建按紐....");
		Vector2 ButtonOffset=new Vector2 (-200f, 360f);
	
	
		for(int i=1;i<=20;i++){
			GameObject Obj=(GameObject)Instantiate (BtnPrefab);
			Obj.transform.SetParent (ScrollContent);

			// Four columns from the top-left offset: button 1 sits at (-200,360), button 6 (col 1,
			// row 1) at (-65,190); 20 buttons fill five rows.
			int iCol=4;
			int x=(i-1) % iCol;
			int y = (i - 1) / iCol;
			Obj.transform.localPosition = ButtonOffset + new Vector2 (x*135,y * -170) ;

			Obj.GetComponent<UI_MissionButton>().ButtonNum=i;
			// Every button reports taps to TapBtn, which reads the tapped button's ButtonNum.
			Obj.GetComponent<UI_MissionButton>().TapBtn+=new UI_MissionButton.OnBtnEvent(TapBtn);
			ButtonList.Add(Obj.GetComponent<UI_MissionButton>());
		}

		print ("創建按紐完成!");

		UpdateButton (GameData.MissionPage);
	}

	void TapBtn(UI_MissionButton Btn){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;

			CurMissionNum = Btn.ButtonNum;
			print ("CurMissionNum=" + CurMissionNum);
			Player_SE.PlayOneShot(Resources.Load<AudioClip> ("Sound/SE/SE_OK2"));
		
			// A zero NewMission flag means the mission is still locked and must be bought first.
			if(PlayerPrefs.GetInt ("NewMission" + CurMissionNum, 0)==0){
				// Each purchase raises the next price by 50: after two purchases the cost is
				// 2*50+500 = 600 coins.
				price=(PlayerPrefs.GetInt("NewMissionBoughtNum",0) * 50) + 500;

				messageBox.ShowBox_NotClose ("是否使用" + price + "貓金幣\n解鎖此主題關卡?");
				YesNoView.SetActive (true);

				// Standby is restored while the dialog stays open so TapYesBuy or TapNoBuy can
				// accept the answer.
				MyProcess = Process.Standby;
			}else{
				LoadCurStageData ();

				StartMenu.SetActive (true);
				MyProcess = Process.Standby;
			}	

		}
	}







	void UpdateButton(int PAGE){
		for(int i=1;i<=20;i++){
			// Button slot i on page PAGE shows mission i+(PAGE-1)*20, e.g. page 3 maps slots 1..20
			// to missions 41..60.
			ButtonList [i - 1].UpdateData (i + (PAGE - 1) * 20);
		}
		StartCoroutine ("PageAni");
	}

	void UpdateSigleButton(int curMissionNum){
		print ("curMissionNum=" + curMissionNum);
		print ("PAGE=" + GameData.MissionPage);
		// Maps a mission number back to its slot: mission 40 goes to slot index 19, mission 43 to
		// index 2.
		if (curMissionNum % 20 == 0) {
			ButtonList [19].UpdateData (curMissionNum);
		} else {
			ButtonList [curMissionNum % 20 - 1].UpdateData (curMissionNum);
		}
	}

	public void TapPage(int PageNum){
		if (MyProcess == Process.Standby) {
			GameData.MissionPage = PageNum;
			print ("PAGE=" + GameData.MissionPage);
			// Slides the page marker 129 units per page: page 1 at x=-254, page 3 at x=4.
			PAGEON.localPosition = new Vector2 ( -254 + (GameData.MissionPage-1) * 129, 1f);

			Player_SE.PlayOneShot(Resources.Load<AudioClip> ("Sound/SE/SE_Flip"));
			UpdateButton (GameData.MissionPage);
		}
	}




	public void TapYesBuy(){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;

			int curMoney = PlayerPrefs.GetInt ("Money", 0);
			// The price is only deducted when the balance covers it; otherwise nothing is written
			// and the dialog closes.
			if (curMoney >= price) {
				Player_SE.PlayOneShot(Resources.Load<AudioClip> ("Sound/SE/spend_coin"));

				PlayerPrefs.SetInt ("Money", curMoney - price);
				PlayerPrefs.SetInt ("NewMission" + CurMissionNum, 1);

				// Incrementing the purchase counter raises the price computed by the next TapBtn.
				PlayerPrefs.SetInt ("NewMissionBoughtNum", PlayerPrefs.GetInt("NewMissionBoughtNum") + 1);
				PlayerPrefs.Save ();

				SetMoney ();
				// Only the bought mission's button is refreshed so it shows as unlocked without
				// redrawing the page.
				UpdateSigleButton (CurMissionNum);
				YesNoView.SetActive (false);

				messageBox.ShowBox_AutoClose ("購買成功!", 0.7f);
				MyProcess = Process.Standby;
			} else {
				Player_SE.PlayOneShot(Resources.Load<AudioClip> ("Sound/SE/E022"));

				messageBox.ShowBox_AutoClose ("貓金幣不足!", 0.7f);
				YesNoView.SetActive (false);
				MyProcess = Process.Standby;
			}


		}
	}

	public void TapNoBuy(){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			Player_SE.PlayOneShot(Resources.Load<AudioClip> ("Sound/SE/SE_Flip"));
			messageBox.CloseBox ();
			YesNoView.SetActive (false);
			MyProcess = Process.Standby;
		}
	}











	void LoadCurStageData(){
		// Sets GameData.Stage as soon as the start menu opens, so the score and star keys below
		// read this mission's records.
		GameData.Stage = CurMissionNum;
	
		Score.text = "" + PlayerPrefs.GetInt ("Score_Mission" + GameData.Stage, 0);

		MenuStar1.SetActive (false);
		MenuStar2.SetActive (false);
		MenuStar3.SetActive (false);

		if (GameData.UserLanguage == "CN") {
			// Names are indexed by mission number minus one; both arrays hold 100 entries.
			MenuMissionName.text = MissionNameCN [CurMissionNum-1];
		} else {
			MenuMissionName.text = MissionNameTW [CurMissionNum-1];
		}


		// The saved star count turns on that many star icons; any value outside 1 to 3 leaves all
		// hidden.
		switch (PlayerPrefs.GetInt ("Star_Mission" + GameData.Stage, 0)) {
			case 0:
				break;
			case 1:
				MenuStar1.SetActive (true);
				break;
			case 2:
				MenuStar1.SetActive (true);
				MenuStar2.SetActive (true);
				break;
			case 3:
				MenuStar1.SetActive (true);
				MenuStar2.SetActive (true);
				MenuStar3.SetActive (true);
				break;		
		}
	}

	public void CloseStartMenu(){
		if (MyProcess == Process.Standby) {
			MyProcess = Process.wait;
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Flip"));
			StartMenu.SetActive (false);
			MyProcess = Process.Standby;
		}
	}
	public void tapStartMisson(){
		if (MyProcess == Process.Standby) {
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_PressStart"));
			MyProcess = Process.wait;
				
			// Chapter 9 and GameMode 1 are what this screen hands the loading scene along with the
			// mission number as Stage.
			GameData.Chapter = 9;
			GameData.Stage = CurMissionNum;
			GameData.GameMode = 1;

			StartCoroutine (ExitToGame ());
		}
	}




	void SetMoney(){
		Money.text = "" + PlayerPrefs.GetInt ("Money", 0);
	}


	public void Exit(){
		if (MyProcess == Process.Standby) {
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Flip"));
			StartCoroutine (ExitScene ());
		}
	}

	private IEnumerator InScene(){
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1f,0.2f);

		yield return new WaitForSeconds (0.3f);
		MyProcess = Process.Standby;
	}

	private IEnumerator ExitScene(){
		// Switching to wait here blocks every further tap while the fade-out runs.
		MyProcess = Process.wait;

		iTween.CameraFadeTo(1f,0.2f);
		iTween.AudioTo(Player_BG.gameObject, 0f,1f,0.2f);

		yield return new WaitForSeconds (0.3f);
		SceneManager.LoadScene ("Scene_Menu");
	}
	private IEnumerator ExitToGame(){
		// Locks input for the 0.2 s fade so a second start or exit cannot be queued.
		MyProcess = Process.wait;

		iTween.CameraFadeTo(1f,0.2f);
		iTween.AudioTo(Player_BG.gameObject, 0f,1f,0.2f);

		yield return new WaitForSeconds (0.2f);
		SceneManager.LoadScene ("Scene_Loading");
	}

	private IEnumerator setToStandby(){
		yield return new WaitForSeconds (0.2f);
		MyProcess = Process.Standby;
	}
	private IEnumerator PageAni(){
		// Briefly grows the button grid to 102% and shrinks it back, as feedback on a page change.
		iTween.ScaleTo (ScrollContent.gameObject, new Vector2 (1.02f,1.02f), 0.2f);	
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (ScrollContent.gameObject, new Vector2 (1,1), 0.1f);	
	}



	void AudioPlayerSet(){
		// Settings default to on (1); only an explicit 0 mutes the channel.
		if (PlayerPrefs.GetInt ("setting_BG", 1) == 0) {
			Player_BG.volume = 0f;
		} else {
			Player_BG.volume = 0.8f;
		}

		if (PlayerPrefs.GetInt ("setting_SE", 1) == 0) {
			Player_SE.volume = 0f;
		} else {
			Player_SE.volume = 1f;
		}
	}

	void LanguageSet(){
		// Any language other than "CN" uses the TW title, matching the name choice in
		// LoadCurStageData.
		if (GameData.UserLanguage == "CN") {
			MissionTitle.text = "主题单词大挑战";

		} else {
			MissionTitle.text = "主題單字大挑戰";
		}
	}

	public void OpenTeachView(){
		if (MyProcess == Process.Standby) {
		
			GameData.Chapter = 9;
			// Uses the last tapped mission, so the preview shows whichever mission was selected
			// before opening it.
			GameData.Stage = CurMissionNum;

			MyWordPreview.showTeachView ();
			Player_SE.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE/SE_Jump"));


		}
	}

	/// <summary>
	/// Display names per mission number, in the TW variant; MissionNameCN below is used when
	/// UserLanguage is "CN".
	/// </summary>
	public static string[] MissionNameTW =	{"情緒類1",
		"情緒類2",
		"情緒類3",
		"天氣類1",
		"天氣類2",
		"天氣類3",
		"動物類1",
		"動物類2",
		"動物類3",
		"身體類1",
		"身體類2",
		"身體類3",
		"學校類1",
		"學校類2",
		"學校類3",
		"運動類1",
		"運動類2",
		"運動類3",
		"文具類1",
		"文具類2",
		"文具類3",
		"服飾類1",
		"服飾類2",
		"服飾類3",
		"居家類1",
		"居家類2",
		"居家類3",
		"職業類1",
		"職業類2",
		"職業類3",
		"金錢類1",
		"金錢類2",
		"金錢類3",
		"親屬類1",
		"親屬類2",
		"親屬類3",
		"餐廳類1",
		"餐廳類2",
		"餐廳類3",
		"交通類1",
		"交通類2",
		"交通類3",
		"蔬果類1",
		"蔬果類2",
		"蔬果類3",
		"藝術類1",
		"藝術類2",
		"藝術類3",
		"主食類1",
		"主食類2",
		"主食類3",
		"點心類1",
		"點心類2",
		"點心類3",
		"形狀顏色1",
		"形狀顏色2",
		"形狀顏色3",
		"數學類1",
		"數學類2",
		"數學類3",
		"醫院類1",
		"醫院類2",
		"醫院類3",
		"植物類1",
		"植物類2",
		"植物類3",
		"字首a類1",
		"字首a類2",
		"字首b類1",
		"字首b類2",
		"字首c類1",
		"字首c類2",
		"字首d類1",
		"字首d類2",
		"字首e類1",
		"字首e類2",
		"字首f類1",
		"字首f類2",
		"字首g類1",
		"字首g類2",
		"字首h類1",
		"字首h類2",
		"字首i類1",
		"字首i類2",
		"字首j,k類",
		"字首l類",
		"字首m類1",
		"字首m類2",
		"字首n,o類1",
		"字首n,o類2",
		"字首p,q類1",
		"字首p,q類2",
		"字首r類1",
		"字首r類2",
		"字首s類1",
		"字首s類2",
		"字首t類1",
		"字首t類2",
		"字首u,v類",
		"字首w,x,y,z"};


	public static string[] MissionNameCN = {"情绪类1",
		"情绪类2",
		"情绪类3",
		"天气类1",
		"天气类2",
		"天气类3",
		"动物类1",
		"动物类2",
		"动物类3",
		"身体类1",
		"身体类2",
		"身体类3",
		"学校类1",
		"学校类2",
		"学校类3",
		"运动类1",
		"运动类2",
		"运动类3",
		"文具类1",
		"文具类2",
		"文具类3",
		"服饰类1",
		"服饰类2",
		"服饰类3 ",
		"居家类1",
		"居家类2",
		"居家类3",
		"职业类1",
		"职业类2",
		"职业类3",
		"金钱类1",
		"金钱类2",
		"金钱类3",
		"亲属类1",
		"亲属类2",
		"亲属类3",
		"餐厅类1",
		"餐厅类2",
		"餐厅类3",
		"交通类1",
		"交通类2",
		"交通类3",
		"蔬果类1",
		"蔬果类2",
		"蔬果类3",
		"艺术类1",
		"艺术类2",
		"艺术类3",
		"主食类1 ",
		"主食类2",
		"主食类3",
		"点心类1",
		"点心类2",
		"点心类3",
		"形色类1",
		"形色类2",
		"形色类3",
		"数学类1",
		"数学类2",
		"数学类3",
		"医院类1",
		"医院类2",
		"医院类3",
		"植物类1",
		"植物类2",
		"植物类3",
		"字首a类1",
		"字首a类2",
		"字首b类1",
		"字首b类2",
		"字首c类1",
		"字首c类2",
		"字首d类1",
		"字首d类2",
		"字首e类1",
		"字首e类2",
		"字首f类1",
		"字首f类2",
		"字首g类1",
		"字首g类2",
		"字首h类1",
		"字首h类2",
		"字首i类1",
		"字首i类2",
		"字首j,k类",
		"字首l类",
		"字首m类1",
		"字首m类2",
		"字首n,o类1",
		"字首n,o类2",
		"字首p,q类1",
		"字首p,q类2",
		"字首r类1",
		"字首r类2",
		"字首s类1",
		"字首s类2",
		"字首t类1",
		"字首t类2",
		"字首u,v类",
		"字首w,x,y,z"};
}
