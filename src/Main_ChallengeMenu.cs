/*
 * Runs the challenge-mode lobby scene. On Start it fades the camera in, scales the UI for tall
 * screens, applies the saved sound and language settings, and shows the stored level, money,
 * cached rank and player face. MyProcess gates input: InScene sets Standby after the fade, and
 * each tap handler acts only in Standby, switching to wait so that only one exit starts. Each exit
 * fades out, stops any rank lookup, sets shared GameData values and loads another scene. GetMyRank
 * asks Parse how many ranking rows beat the saved level and caches the resulting rank.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Parse;
using System.Linq;
using UnityEngine.Advertisements;
public class Main_ChallengeMenu: MonoBehaviour {
   
	public enum Process {
		Ready,
		Standby,
        wait
	};
	/// <summary>
	/// Starts at Ready, the enum's default, so taps and Escape do nothing until InScene sets
	/// Standby after 0.1 seconds.
	/// </summary>
	private Process MyProcess;
	public AudioSource Player_BG;
	public AudioSource Player_SE;
	public Text LevelNember;
	public GameObject Money;

	public MessageBox messageBox;
	public Text ChanllengeText1;

	public GameObject ChanllengeTitileTW;
	public GameObject ChanllengeTitileCN;
	private int MyLimitRank=0;
	public Text MyRankText;
	public Image UserFace;
	public RectTransform MainUI;

	void Start () {
		StartCoroutine(InScene());
		UIInitialize();
		AudioPlayerSet();
		LanguageSet();
		LevelNember.text = ""+PlayerPrefs.GetInt("LimitLevel2",0);
		Money.GetComponent<Text>().text=""+PlayerPrefs.GetInt("Money",0);
		// Zero means no rank has been fetched yet, and it is shown as "????".
		MyLimitRank=PlayerPrefs.GetInt("PLayerLimitRankNumber",0);
		if(MyLimitRank!=0){
           MyRankText.text=""+MyLimitRank;
		}else{
			MyRankText.text="????";
		}
		UserFace.sprite= Resources.Load<Sprite>("LoadImage/AllFace/Face_"+GameData.UserFaceNum);
		
	}
	private void UIInitialize(){
		// Screens with a ratio above 1.84 get the whole UI scaled to 88%.
		if(GameData.UserScreenRatio>1.84f){
			MainUI.localScale=new Vector2(0.88f,0.88f);
			Debug.Log("長比例螢幕適配!");
		}
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)&&MyProcess==Process.Standby)
		{
			TapExit();
		}
	}
	private void AudioPlayerSet (){
		// Both settings default to 1, so sound stays on unless a 0 was saved.
		if(PlayerPrefs.GetInt("setting_BG", 1)==0){
			Player_BG.volume=0;
		}else{
			Player_BG.volume=1;
		}
		if(PlayerPrefs.GetInt("setting_SE", 1)==0){
			Player_SE.volume=0;
		}else{
			Player_SE.volume=1;
		}
	}
	private void LanguageSet () {
		if(GameData.UserLanguage== "CN"){
			ChanllengeText1.text="== 答对就能持续挑战 ==\n挑战单词能力极限";
			ChanllengeTitileCN.SetActive(true);
			ChanllengeTitileTW.SetActive(false);
		}else{
			ChanllengeText1.text="== 答對就能持續挑戰 ==\n挑戰單字能力極限";		
			ChanllengeTitileTW.SetActive(true);
			ChanllengeTitileCN.SetActive(false);
		}
	}
    public void StartChanllenge(){
    	if(MyProcess==Process.Standby){
    		MyProcess=Process.wait;
	    	Player_SE.PlayOneShot(Resources.Load("Sound/SE/SE_PressStart")as AudioClip);
			GameData.GameMode=3;
			SceneManager.LoadScene("Scene_Loading");
			StartCoroutine(ExitToGame());
    	}
    }
    public void TapExit(){
    	if(MyProcess==Process.Standby){
    		MyProcess=Process.wait;
    		StartCoroutine(ExitToMenu());
    	}
    }
    public void TapToRank(){
    	if(MyProcess==Process.Standby){
    		MyProcess=Process.wait;
    		StartCoroutine(ExitToRank());
    	}
    }
	IEnumerator InScene(){
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1.0f, 0.1f);
        yield return new WaitForSeconds(0.1f);
		MyProcess=Process.Standby;

	}
	IEnumerator ExitToGame(){
		MyProcess=Process.wait;
		// Stopping by name works only because TapGetMyRank starts GetMyRank with its string name.
		StopCoroutine("GetMyRank");
		GameData.GameMode=3;
		iTween.CameraFadeTo(1.0f, 0.5f);
        yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene("Scene_Loading");
	}
	IEnumerator ExitToRank(){
		MyProcess=Process.wait;
		StopCoroutine("GetMyRank");
   		Player_SE.PlayOneShot(Resources.Load("Sound/SE/SE_Go")as AudioClip);
   		iTween.CameraFadeTo(1.0f, 0.2f);
        yield return new WaitForSeconds(0.2f);
        GameData.ChanllengeToRank=true;
		SceneManager.LoadScene("Scene_Rank");
	}
	IEnumerator ExitToMenu(){
		Player_SE.PlayOneShot(Resources.Load("Sound/SE/SE_Back")as AudioClip);
		StopCoroutine("GetMyRank");
		GameData.ChanllengeToRank=false;
		GameData.GameMode=1;
		iTween.CameraFadeTo(1.0f, 0.2f);
        yield return new WaitForSeconds(0.2f);
		SceneManager.LoadScene("Scene_Menu");
	}
	/// <summary>
	/// Turns the Money object off and on, then reloads the count from PlayerPrefs.
	/// </summary>
	private void SetMoney(){
		Money.SetActive(false);
		Money.SetActive(true);
		Money.GetComponent<Text>().text=""+PlayerPrefs.GetInt("Money",0);	
	}
	public void TapGetMyRank(){
       if(MyProcess==Process.Standby){
       	  StartCoroutine("GetMyRank");
       }
	}
	/// <summary>
	/// Counts the ParseRank rows whose Limit2 is above this player's saved LimitLevel2, showing one
	/// to four dots over 0.9 seconds while the query runs.
	/// </summary>
	IEnumerator GetMyRank(){
		MyProcess=Process.wait;
		var query = ParseObject.GetQuery("ParseRank")
		.WhereGreaterThan("Limit2", PlayerPrefs.GetInt("LimitLevel2",0));
        var t = query.CountAsync();
        MyRankText.text = "·";
        yield return new WaitForSeconds(0.3f);
        MyRankText.text = "··";
        yield return new WaitForSeconds(0.3f);
        MyRankText.text = "···";
        yield return new WaitForSeconds(0.3f);
        MyRankText.text = "····";
        // Standby returns before the query finishes, so exits can be tapped while the count is
        // still pending; they stop this coroutine by name.
        MyProcess=Process.Standby;
        while (!t.IsCompleted)
            yield return new WaitForSeconds(0.1f);
        // The rank is one more than the number of better rows. For example, 5 better rows give
        // rank 6. With 1200 better rows the rank is 1201, which is above 1000, so 3603 is stored.
        int TempRank = t.Result + 1;
        if (TempRank > 1000)
        {
            MyLimitRank = TempRank * 3;
        }
        else
        { 
            MyLimitRank = TempRank;
            
        }
        Debug.Log("MyLimitRank="+MyLimitRank);
        // Cached so that the next Start shows this rank without a new query.
        PlayerPrefs.SetInt("PLayerLimitRankNumber", MyLimitRank);
        MyRankText.text = ""+MyLimitRank;
	}
	public void TapSound(){
    	Player_SE.PlayOneShot(Resources.Load("Sound/SE/SE_Jump")as AudioClip);
    }
}
