/*
 * Runs the title screen. Awake loads the game data. Start applies the saved volume and language
 * settings, fades the camera in, and scrolls a series of background images behind an animated cat.
 * The MyProcess field gates input: the start tap only does something once the fade-in has finished
 * and no cloud-data lock view is shown. A start tap opens a name-entry panel when no role name is
 * saved; otherwise it fades out and loads the "Empty" scene. Confirming a name saves it to
 * PlayerPrefs and exits the same way. The lock check runs after the fade-in and again on each
 * start tap.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main_Title : MonoBehaviour {

    public enum Process {
	Ready,
	Standby,
	NewAccount,
	wait,
    }

    /// <summary>
    /// Starts as Ready, the enum's default value, so start taps are ignored until InScene sets
    /// Standby; only Standby lets NextScene act, and wait blocks it.
    /// </summary>
    Process MyProcess;

    public Texture2D cameraTexture;

	//Object connections.
    public GameObject StaffView;
    public Image BG;

	//SE
    public AudioClip SE_Select;
    public AudioClip SE_InGame;
    public AudioClip SE_OK;
    public AudioSource SE_AudioPlayer;

	//BGM
    public AudioSource BG_AudioPlayer;

	//Object connections.
    public Animator Cat;
    public Image OKImage;
    public Image BtnOKImage;
    public Image NewBG1;
    public Image NewBG2;
    /// <summary>
    /// Index of the next background sprite, kept in 1..6 by MapChange.
    /// </summary>
    int MapNum;
    public GameObject CheckIfAgreeName;
    public GameObject IfCanChangeInGameText;
    public Text ChangeInfo;
    public GameObject DataLockView;
    public Text CloudID;
    public Text CloudDownBtnText;
    public GameObject HintFinger;
    public GameObject ProLogo;
    public Transform StaffBtn;
    public Transform BtnQA;

    public GameObject InputUI;
    public Button btn_OK;
    public Text InputInfo;
    public InputField NameInputField;
    public Text AgreeInfo;
    public GameObject CheckAgree;
    public MessageBox MyMessage;
    /// <summary>
    /// Mirrors the agreement tick; Start sets it true and shows the tick together so the two begin
    /// in step.
    /// </summary>
    bool IAgree;

    string EnterName = string.Empty;

    /// <summary>
    /// The backgrounds slide from x 146 to x -146, applied as the rect transform's world position.
    /// </summary>
    Vector3 MapStart = new Vector3(146,0,0);
    Vector3 MapEnd = new Vector3(-146,0,0);
    public GameObject InputNameField;

    System.DateTime TheDay = new System.DateTime(2018, 11, 11);

    //-------------------------------------------------------------------------------------
    void Awake()
    {
        // GameData is loaded here because Awake runs before Start, which reads GameData.IsPro,
        // UserLanguage and UserScreenRatio.
        Application.targetFrameRate = 60;
        GameData.DataInitialLoad ();      
        iTween._cameraTexture = cameraTexture;
    }

    void Start () {

        CheckAgree.SetActive (true);
        IAgree = true;

        iOSReviewCheck();
        TouchScreenKeyboard.hideInput = false;
        AudioPlayerSet ();
        LanguageSet ();
        StartCoroutine ( InScene () );
        Cat.Play ("Maincat_Run");
        Cat.speed = 0.5f;

		// The integer Random.Range excludes its upper bound, so the first image is MBG2 to MBG6,
		// never MBG1.
		MapNum = Random.Range (2, 7);
		StartCoroutine ("ChangeBGAni");

        if (GameData.IsPro)
        {
            ProLogo.SetActive(true);
        }

        UIInitialize();        
    }

    void iOSReviewCheck()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Compare is negative while today is earlier than TheDay, so NewReview is 1 before
            // that day and 0 from it on; other platforms leave the key untouched.
            if (System.DateTime.Compare(System.DateTime.Now.Date, TheDay) < 0)
            {
                UnityEngine.PlayerPrefs.SetInt("NewReview", 1);
                Debug.Log("V4.5");
            }
            else
            {
                UnityEngine.PlayerPrefs.SetInt("NewReview", 0);
            }
        }
    }

	/// <summary>
	/// Runs six passes, alternating NewBG2 and NewBG1. Each pass resets an image to MapStart, loads
	/// sprite MBG plus MapNum, advances MapNum and moves the image linearly to MapEnd over 5
	/// seconds. After 4 seconds that image starts a 1-second fade out while the next image is
	/// placed and fades in, so consecutive images overlap for one second. Example: MapNum 5 shows
	/// MBG5, MBG6, MBG1, MBG2, MBG3, MBG4.
	/// </summary>
	IEnumerator ChangeBGAni(){
		float MapSpeed=5;
        NewBG2.rectTransform.position = MapStart;        
        NewBG2.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
        MapChange ();
		iTween.MoveTo(NewBG2.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));
		// MapSpeed-1 is 4 seconds, so the next pass starts during the last second of this move.
		yield return new WaitForSeconds (MapSpeed-1);
		NewBG2.CrossFadeColor (GameData.ColorNO, 1, true, true);
        NewBG1.rectTransform.position = MapStart;        
        NewBG1.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
        MapChange ();
		iTween.MoveTo(NewBG1.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));
		yield return new WaitForSeconds (MapSpeed-1);
		NewBG1.CrossFadeColor (GameData.ColorNO, 1, true, true);

        NewBG2.rectTransform.position = MapStart;
        NewBG2.CrossFadeColor (GameData.ColorON, 1, true, true);        
        NewBG2.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
        MapChange ();
		iTween.MoveTo(NewBG2.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));
		yield return new WaitForSeconds (MapSpeed-1);
		NewBG2.CrossFadeColor (GameData.ColorNO, 1, true, true);
        NewBG1.rectTransform.position = MapStart;
        NewBG1.CrossFadeColor (GameData.ColorON, 1, true, true);        
        NewBG1.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
        MapChange ();
		iTween.MoveTo(NewBG1.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));
		yield return new WaitForSeconds (MapSpeed-1);
        NewBG1.CrossFadeColor(GameData.ColorNO, 1, true, true);

        NewBG2.rectTransform.position = MapStart;
        NewBG2.CrossFadeColor(GameData.ColorON, 1, true, true);                
		NewBG2.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
		MapChange ();
		iTween.MoveTo(NewBG2.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));
		yield return new WaitForSeconds (MapSpeed-1);
		NewBG2.CrossFadeColor (GameData.ColorNO, 1, true, true);
        NewBG1.rectTransform.position = MapStart;
        NewBG1.CrossFadeColor (GameData.ColorON, 1, true, true);        
        NewBG1.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
        MapChange ();
		iTween.MoveTo(NewBG1.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));
		yield return new WaitForSeconds (MapSpeed-1);
        NewBG1.CrossFadeColor(GameData.ColorNO, 1, true, true);

        NewBG2.rectTransform.position = MapStart;
        NewBG2.CrossFadeColor(GameData.ColorON, 1, true, true);              
        NewBG2.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
		MapChange ();
		iTween.MoveTo(NewBG2.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));
		yield return new WaitForSeconds (MapSpeed-1);
		NewBG2.CrossFadeColor (GameData.ColorNO, 1, true, true);
        NewBG1.rectTransform.position = MapStart;
        NewBG1.CrossFadeColor (GameData.ColorON, 1, true, true);        
        NewBG1.sprite = Resources.Load<Sprite> ("LoadImage/MapBG/MBG" + MapNum);
		MapChange ();
		iTween.MoveTo(NewBG1.gameObject,iTween.Hash("position",MapEnd,"easetype",iTween.EaseType.linear,"time",MapSpeed));
		// The last pass waits the full 5 seconds so its move ends before the cat switches to the
		// standby animation at normal speed.
		yield return new WaitForSeconds (MapSpeed);
		Cat.speed = 1;
		Cat.Play ("Maincat_StandBy");
		StopCoroutine ("ChangeBGAni");
	}

	void MapChange(){
		// Wraps 6 back to 1, so the sprite names cycle through MBG1 to MBG6.
		if (MapNum == 6) {
			MapNum = 1;
		} else {
			MapNum++;
		}
	}

    public void ShowStaff()
    {
        StaffView.SetActive(true);
    }

    public void CloseStaff()
    {
        StaffView.SetActive(false);
    }

    //-------------------------------------------------------------------------------------

    void AudioPlayerSet() {
        // Both flags default to 1 when absent, so sound is on unless a 0 has been saved.
        if (PlayerPrefs.GetInt("setting_BG", 1) == 0) { BG_AudioPlayer.volume = 0; } else { BG_AudioPlayer.volume = 1; };
        if (PlayerPrefs.GetInt("setting_SE", 1) == 0) { SE_AudioPlayer.volume = 0; } else { SE_AudioPlayer.volume = 1; };
    }

    void LanguageSet() {
        // CN sets four labels. Any other value sets only the two input labels and leaves
        // ChangeInfo and CloudDownBtnText as placed in the scene.
        if (GameData.UserLanguage == "CN")
        {
            InputInfo.text = "新游戏角色命名";
            AgreeInfo.text = "同意此名称显示于游戏排行榜。";
            ChangeInfo.text = "※游戏中尚可更改";
            CloudDownBtnText.text = "继承游戏纪录";
        }
        else 
        {
            InputInfo.text = "新遊戲角色命名";
            AgreeInfo.text = "同意此名稱顯示於遊戲排行榜。";       
        }
    }

    public void NextScene()
    {
        if (MyProcess == Process.Standby)
        {
            // The lock is checked again on every tap, so a lock flag stored after the fade-in
            // still blocks the exit here.
            CheckIfDataLock();
            if (MyProcess == Process.wait)
            {
                return;
            }

            // GetString returns an empty string for a missing key, so a first run opens name
            // entry.
            if (PlayerPrefs.GetString("RoleName") == string.Empty)
            {
                SE_AudioPlayer.PlayOneShot(SE_InGame);
                OpenKeyPad();           
            }
            else
            {
                SE_AudioPlayer.PlayOneShot(SE_InGame);
                StartCoroutine(ExitScene());
            }
        }
    }

    void UIInitialize()
    {
        // Screens with a ratio above 1.84 get the staff and QA buttons moved to fixed local
        // positions.
        if (GameData.UserScreenRatio > 1.84f)
        {
            StaffBtn.localPosition = new Vector2(222, 510);
            BtnQA.localPosition = new Vector2(206, 371);
            Debug.Log("長比例螢幕適配!");
        }
    }

    //-------------------------------------------------------------------------------------
    IEnumerator InScene()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1, 0.5f);
        // The lock check comes 1 second after loading and Standby 1 second later, so the start tap
        // is accepted about 2 seconds in.
        yield return new WaitForSeconds(1f);

        BG_AudioPlayer.Play ();
        CheckIfDataLock();

        yield return new WaitForSeconds(1f);
        // A shown lock view keeps wait.
        if (MyProcess != Process.wait)
        {
            MyProcess = Process.Standby;
        }
    }
    //-------------------------------------------------------------------------------------
    IEnumerator ExitScene() {
        // Setting wait first makes any further NextScene call do nothing during the half-second
        // fade before the scene load.
        MyProcess = Process.wait;
        iTween.CameraFadeTo(1, 0.4f);
        // Fades the BGM source to volume 0 at pitch 1 over 0.5 seconds, matching the camera fade.
        iTween.AudioTo(BG_AudioPlayer.gameObject, 0, 1, 0.5f);
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Empty");
    }
    //-------------------------------------------------------------------------------------

    public void OpenKeyPad()
    {
        // wait keeps the start button inactive while the name panel is open.
        MyProcess = Process.wait;
        NameInputField.text = string.Empty; 
        InputUI.SetActive (true);        
        InputNameField.SetActive(true);
    }

    public void NameInputOK()
    {
        // Needs at least one character and the leaderboard agreement. The button is disabled before the exit starts so a second
        // tap cannot save and exit again.
        if (EnterName.Length >= 1 && IAgree)
        {
            PlayerPrefs.SetString("RoleName", EnterName);
            PlayerPrefs.Save();         
            btn_OK.interactable = false;
            SE_AudioPlayer.PlayOneShot(SE_OK);
            StartCoroutine(ExitScene());
        }      
    }

    public void InputTextUpdate()
    {
        // The hint finger is hidden on the first edit. The OK button becomes interactable only
        // while the name has at least one character.
        HintFinger.SetActive (false);
        EnterName = NameInputField.text;

        if (EnterName.Length >= 1)
        {
            btn_OK.interactable = true;
            BtnOKImage.color = new Color(1f, 1f, 1f, 1f);
            OKImage.color = new Color(1f, 1f, 1f, 1f);
        }   
        else
        {
            btn_OK.interactable = false;
            BtnOKImage.color = new Color(0.3f, 0.3f, 0.3f, 1f);
            OKImage.color = new Color(0.3f, 0.3f, 0.3f, 1f);
        }         
    }

    public void tapCheckButton()
    {
        // Toggles the agreement tick and dims or brightens the OK images. NameInputOK also checks
        // IAgree, so unticking prevents saving even while btn_OK is interactable.
        if(IAgree)
        {
            CheckAgree.SetActive(false);
            IAgree = false;
            BtnOKImage.color = new Color(0.3f, 0.3f, 0.3f, 1f);
            OKImage.color = new Color(0.3f, 0.3f, 0.3f, 1f);
        }
        else
        {
            CheckAgree.SetActive(true);
            IAgree = true;
            BtnOKImage.color = new Color(1f, 1f, 1f, 1f);
            OKImage.color = new Color(1f, 1f, 1f, 1f);
        }
        
    }

    void CheckIfDataLock() {
        // The lock applies when CloudDataLock is 1. It shows the stored CloudID in the lock view
        // and sets wait, which this class never resets, so start stays blocked.
        if (PlayerPrefs.GetInt("CloudDataLock", 0) == 1 && PlayerPrefs.GetString("CloudID") != null)
        {
            MyProcess = Process.wait;
            CloudID.text = PlayerPrefs.GetString("CloudID");
            Debug.Log("KEY shown");
            DataLockView.SetActive(true);
        }
    }

    public void GoToQA()
    {
        Application.OpenURL("http://quizapp.example/home/contact");
    }

    public void PlayOKSound()
    {
        SE_AudioPlayer.PlayOneShot(SE_OK);
    }
    public void PlayCloseSound()
    {
        SE_AudioPlayer.PlayOneShot(SE_Select);
    }

    void CleanAll() {
        // Deleting all PlayerPrefs also removes RoleName and the sound settings, so afterwards
        // NextScene opens name entry again and volume falls back to on.
        PlayerPrefs.DeleteAll();
        WrongWordData.deleteAllWordData();
        CustomWordData.deleteAllWordData();
        UserWordData1.deleteAllWordData();
        UserWordData2.deleteAllWordData();
        UserWordData3.deleteAllWordData();
        UserWordData4.deleteAllWordData();
        UserCreatWordData.deleteAllWordData();
        UserCreatWordData2.deleteAllWordData();
        UserCreatWordData3.deleteAllWordData();
        UserCreatWordData4.deleteAllWordData();
        UserCreatWordData5.deleteAllWordData();
        UserCreatWordData6.deleteAllWordData();
        UserCreatWordData7.deleteAllWordData();
        UserCreatWordData8.deleteAllWordData();
        Debug.Log("【【清除所有資料!!】】");
    }

}
