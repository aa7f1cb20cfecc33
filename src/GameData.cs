/*
 * Global static settings and session state, plus a one-time startup routine. DataInitialLoad loads
 * the word lists and counts stars. It also settles language, auto-play, word capacity and purchase
 * flags from PlayerPrefs, and records the screen ratio.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{
    public static bool IsPro = true;
    public static bool ifBackFromMapGame = false;
    public static bool ifWordSceneToStore = false;
    public static bool ifPassStage = false;

    public static bool cheatMode = true;
    public static int MapPostion = 1;

    public static bool ChanllengeToRank = false;
    public static string UserLanguage;//玩家語言
    public static int WordMaxCount = 40;//設定雲端容量初始值(40)，後續會再判斷解碼:是否已購買擴充

    public static int UserFaceNum; //玩家大頭貼號碼
    public static int UserAllStar;//玩家所有星星數
    public static bool CloudToStore = false;//雲端成績

    public static int Chapter = 1;//readygo上哪一關
    public static int Stage = 1;//readygo哪一區
    public static int GameMode = 1;//readygo哪個模式
    public static int Page = 1;
    public static bool IsPageGame = false;
    public static bool LearnModeAutoPlay = true;//學習模式單字自動發音(S.END預設開啟)
    public static Color ColorON = new Color(1f, 1f, 1f, 1f); //任務按鈕顏色，原色
    public static Color ColorOFF = new Color(0.6f, 0.6f, 0.6f, 1f); //任務按鈕顏色，灰色未選中
    public static Color ColorNO = new Color(0f, 0f, 0f, 0f);//任務按鈕顏色，透明不可按

    public static int UserFinalStage;
    public static bool PassStageOverPage;
    public static bool FirstOpen;
    public static int MissionPage = 1;

    public static string ItemPrice1;
    public static string ItemPrice2;

    public static float UserScreenRatio;//使用者螢幕長寬比

    public static bool InitialLoad = false;//初始化完畢?

    /// <summary>
    /// Runs once per session. The InitialLoad flag makes repeated calls do nothing.
    /// </summary>
    public static void DataInitialLoad()
    {
        if (!InitialLoad)
        {
            //讀取自訂單字清單
            CustomWordData.LoadData();
            WrongWordData.LoadData();
            UserWordData1.LoadData();
            UserWordData2.LoadData();
            UserWordData3.LoadData();
            UserWordData4.LoadData();
            // All four star totals must be counted before UserAllStar adds them together.
            CountAllScore.CountAllMode1();
            CountAllScore.CountAllMode2();
            CountAllScore.CountAllMode3();
            CountAllScore.CountMissionStar();
            UserAllStar = CountAllScore.AllGetStar + CountAllScore.AllGetStarMode2 + CountAllScore.AllGetStarMode3 + CountAllScore.AllGetStarMission;

            // A missing key reads as empty. On the first run this picks CN only for Simplified
            // Chinese and TW for every other system language, then saves the choice.
            if (PlayerPrefs.GetString("Language") == string.Empty)
            {
                if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
                {
                    UserLanguage = "CN";
                    PlayerPrefs.SetString("Language", "CN");
                }
                else
                {
                    UserLanguage = "TW";
                    PlayerPrefs.SetString("Language", "TW");
                }
            }
            else
            {
                UserLanguage = PlayerPrefs.GetString("Language", "TW");
            }

            // Auto-play stays on unless the key is stored as exactly 1.
            if (PlayerPrefs.GetInt("AutoLearnPlayOff") == 1)
            {
                LearnModeAutoPlay = false;
            }

            // AddCustomWord checks its capacity limit against this value.
            if(PlayerPrefs.GetInt("buySPACE", 0) == 1)
            {
                WordMaxCount = 200;
            }
            else
            {
                WordMaxCount = 40;
            }


            FirstOpen = true;


            UserFaceNum = PlayerPrefs.GetInt("RoleId");

            //廣告計次超過1000，重設為1
            if (PlayerPrefs.GetInt("ADSCount") > 1000)
            {
                PlayerPrefs.SetInt("ADSCount", 1);
                Debug.Log("廣告計次超過1000，重設為1!");
            }

            if (IsPro)
            {
                Debug.Log("是PRO版!");
                // DoProAct makes the purchase flags below get written only once. After that the
                // stored flags are left unchanged.
                if (PlayerPrefs.GetInt("DoProAct", 0) == 0)
                {
                    Debug.Log("解鎖!");
                    PlayerPrefs.SetInt("buyGEPT2", 1);
                    PlayerPrefs.SetInt("buyGEPT3", 1);
                    PlayerPrefs.SetInt("buyGEPT4", 1);
                    PlayerPrefs.SetInt("buyTOEIC", 1);
                    PlayerPrefs.SetInt("buyTOEFL", 1);
                    PlayerPrefs.SetInt("buyDixson", 1);
                    PlayerPrefs.SetInt("buySPACE", 1);
                    PlayerPrefs.SetInt("RemoveADS", 1);                    
                    PlayerPrefs.SetInt("DoProAct", 1);
                    PlayerPrefs.Save();
                }
            }

            // Ratio of height to width. For example, a 1080×1920 portrait screen gives 1920/1080 ≈
            // 1.78.
            UserScreenRatio = (float)Screen.height / (float)Screen.width;
            Debug.Log("UserScreenRatio=" + UserScreenRatio);
            InitialLoad = true;
            Debug.Log("初始化完畢!");
        }
    }//DataInitialLoad
}
