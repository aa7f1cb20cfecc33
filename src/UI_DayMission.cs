/*
 * Runs the daily mission panel. Three distinct missions are drawn from six and saved in
 * PlayerPrefs, and each is shown with its own claim button, plus a fourth bonus button.
 * ShowMissionView is the entry point: it either resets the panel and draws fresh missions, or
 * reloads the saved ones. Both paths end in SetMissionWord, which fills the texts and sets each
 * button from the saved clear flags and the static play flags. GetReward is called by the buttons;
 * it pays coins through SetMoney, records the slot as cleared and unlocks the bonus once all three
 * slots are cleared.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_DayMission : MonoBehaviour
{
/*
任務內容
1. 遊玩模式一 通關
2. 遊玩模式二 通關。
3. 遊玩模式三 通關。
4. 遊玩極限挑戰一次,不分關數通過。
5. 遊玩主題挑戰 通關。
6. 遊玩自建單字 通關。

達成獎勵

完成一個任務 300
完成3個任務 1000

6任務隨機出現3個

 */

    public GameObject DayMisisonView;
    
    // 暫存任務的遊戲模式
    public static bool PlayMode1;
    /// <summary>
    /// Each flag matches one mission number in CheckIfPass (PlayMode1 to PlayMode3 are missions 1
    /// to 3, PlayLimit is 4, PlayTheme is 5, PlayCustomWord is 6), and CleanMissionLog sets all six
    /// back to false.
    /// </summary>
    public static bool PlayMode2;
    public static bool PlayMode3;
    public static bool PlayLimit;
    public static bool PlayTheme;
    public static bool PlayCustomWord;
    
    public static bool PlayUserWord;  // 暫存用，遊玩完自訂單字後是否要回到這，

    public static int MissionNum;
    // 任務抽換時用
    private bool ifChangeDay;
    /// <summary>
    /// Mission numbers (1 to 6) held by the three slots, mirrored in the NewMissionNum1 to
    /// NewMissionNum3 PlayerPrefs keys.
    /// </summary>
    private int MissionNum1, MissionNum2, MissionNum3;
    
    // 呈現資訊
    public Text MissionText1; 
    public Text MissionText2; 
    public Text MissionText3;

    /// <summary>
    /// The first three buttons match the three mission slots and the fourth is the bonus for
    /// claiming all three; the Clear object with the same digit takes a button's place once it is
    /// claimed.
    /// </summary>
    public Button BtnReward1;
    public Button BtnReward2;
    public Button BtnReward3;
    public Button BtnReward4;

    public MessageBox messageBox;
    public AudioSource Player_SE;
    public GameObject Money;

    // 已完成的物件
    public GameObject Clear1;
    public GameObject Clear2;
    public GameObject Clear3;
    public GameObject Clear4;

    // 顯示任務清單
    public void ShowMissionView()
    {
        // Drawn numbers are 1 to 6, so a stored 0 (the GetInt default) means no draw has been
        // saved; this path resets the buttons and the static flags before drawing.
        if (PlayerPrefs.GetInt("NewMissionNum1") == 0) // 檢查新機制，
        {
            CleanMissionLog();
            RandomMission();
        }
        else   // 如果已經是抽過任務的
        {
            // On the reload path CleanMissionLog is skipped, so the static play flags and button
            // states carry over from earlier in the session.
            MissionNum1 = PlayerPrefs.GetInt("NewMissionNum1");
            MissionNum2 = PlayerPrefs.GetInt("NewMissionNum2");
            MissionNum3 = PlayerPrefs.GetInt("NewMissionNum3");

            SetMissionContent(MissionText1, MissionNum1);
            SetMissionContent(MissionText2, MissionNum2);
            SetMissionContent(MissionText3, MissionNum3);
            SetMissionWord();
        }
        
        DayMisisonView.SetActive(true);
        Player_SE.PlayOneShot((AudioClip)Resources.Load("Sound/SE/SE_OK2"));
    }

    private void RandomMission()
    {
        print("換日期或沒任務，隨機選出3個任務");
        int Rand;
        List<int> TempList = new List<int>();

        for (int i=1; i<7; i++) // 做出所有任務的清單
        {
            TempList.Add (i);
        }

        // The int overload of Range excludes its upper bound, so Rand is 1..Count and Rand-1 is
        // always a valid index. Removing the picked entry keeps the three numbers distinct: from
        // [1..6], Rand 4 gives mission 4 and leaves [1,2,3,5,6] for the next draw.
        Rand = UnityEngine.Random.Range (1, TempList.Count+1);  // 抽到第幾個
        MissionNum1 = TempList[Rand-1];
        TempList.RemoveAt(Rand-1);

        Rand = UnityEngine.Random.Range (1, TempList.Count + 1);  // 抽到第幾個
        MissionNum2 = TempList[Rand-1];
        TempList.RemoveAt(Rand-1);

        Rand = UnityEngine.Random.Range (1, TempList.Count + 1);  // 抽到第幾個
        MissionNum3 = TempList[Rand-1];
        TempList.RemoveAt(Rand-1);

        // Once a nonzero number is stored here, later ShowMissionView calls take the reload path.
        PlayerPrefs.SetInt ("NewMissionNum1", MissionNum1);
        PlayerPrefs.SetInt ("NewMissionNum2", MissionNum2);
        PlayerPrefs.SetInt ("NewMissionNum3", MissionNum3);

        print("MissionNum="+MissionNum1+","+MissionNum2+","+MissionNum3);
        SetMissionWord();
    }

    private void SetMissionWord()
     {   // 任務文字影響
        SetMissionContent(MissionText1, MissionNum1);
        SetMissionContent(MissionText2, MissionNum2);
        SetMissionContent(MissionText3, MissionNum3);

        // A slot whose MissionClear flag is 1 was already claimed, so its button is hidden and its
        // Clear marker shown; otherwise CheckIfPass decides whether the button can be pressed.
        if (PlayerPrefs.GetInt("MissionClear1", 0) == 0)
        {
            CheckIfPass(MissionNum1, BtnReward1);
        }
        else
        {
            BtnReward1.gameObject.SetActive(false);
            Clear1.SetActive(true);
        }

        if (PlayerPrefs.GetInt("MissionClear2", 0) == 0)
        {
            CheckIfPass(MissionNum2, BtnReward2);
        }
        else
        {
            BtnReward2.gameObject.SetActive(false);
            Clear2.SetActive(true);
        }

        if (PlayerPrefs.GetInt("MissionClear3", 0) == 0)
        {
            CheckIfPass(MissionNum3, BtnReward3);
        }
        else
        {
            BtnReward3.gameObject.SetActive(false);
            Clear3.SetActive(true);
        }

        // The bonus button becomes interactable only through CheckRewardAllClear; once the bonus
        // is claimed it is hidden the same way as the slot buttons.
        if (PlayerPrefs.GetInt("MissionClear4", 0) == 0)
        {
            CheckRewardAllClear();
        }
        else
        {
            BtnReward4.gameObject.SetActive(false);
            Clear4.SetActive(true);
        }
    }


    private void SetMissionContent(Text WhichMissionText,int MissionNumTemp) 
    {
        // Numbers outside 1 to 6 match no case and leave the text unchanged. Any language value
        // other than "CN" gets the traditional-script text.
        switch (MissionNumTemp)
        {
            case 1:
                if (GameData.UserLanguage == "CN")
                {
                    WhichMissionText.text = "游玩「问答玩法」并通关";
                }
                else
                {
                    WhichMissionText.text = "遊玩「問答玩法」並通關";
                }
            break;
            case 2:
                if (GameData.UserLanguage == "CN")
                {
                    WhichMissionText.text = "游玩「拼词玩法」并通关";
                }
                else
                {
                    WhichMissionText.text = "遊玩「拼字玩法」並通關";
                }
            break;
            case 3:
                if (GameData.UserLanguage == "CN")
                {
                    WhichMissionText.text = "游玩「听力玩法」并通关";
                }
                else
                {
                    WhichMissionText.text = "遊玩「聽力玩法」並通關";
                }
            break;
            case 4:
                if (GameData.UserLanguage == "CN")
                {
                    WhichMissionText.text = "游玩1次「极限挑战」";
                }
                else
                {
                    WhichMissionText.text = "遊玩1次「極限挑戰」";
                }
            break;
            case 5:
                if (GameData.UserLanguage == "CN")
                {
                    WhichMissionText.text = "游玩「主题挑战」并通关";
                }
                else
                {
                    WhichMissionText.text = "遊玩「主題挑戰」並通關";
                }
            break;
            case 6:
                if (GameData.UserLanguage == "CN")
                {
                    WhichMissionText.text = "游玩「标记单词」并通关";
                }
                else
                {
                    WhichMissionText.text = "遊玩「標記單字」並通關";
                }
            break;
        }
    }

// 檢查單一任務是否有完成
    private void CheckIfPass(int TempMisionNum, Button TempRewardBtn)
    {
        // This only turns a button on and never turns it off; the off state comes from
        // CleanMissionLog. For missions 5 and 6 only interactable is set, and the animator is left
        // as it is.
        switch (TempMisionNum)
        {
            case 1:
                if (PlayMode1)
                {
                    TempRewardBtn.interactable = true;
                    TempRewardBtn.GetComponent<Animator>().enabled = true;  // 有開啟才開啟動畫
                }
            break;
            case 2:
                if (PlayMode2)
                {
                    TempRewardBtn.interactable = true;
                    TempRewardBtn.GetComponent<Animator>().enabled = true;  // 有開啟才開啟動畫
                }
            break;
            case 3:
                if (PlayMode3)
                {
                    TempRewardBtn.interactable = true;
                    TempRewardBtn.GetComponent<Animator>().enabled = true;  // 有開啟才開啟動畫
                }
            break;
            case 4:
                if (PlayLimit)
                {
                    TempRewardBtn.interactable = true;
                    TempRewardBtn.GetComponent<Animator>().enabled = true;  // 有開啟才開啟動畫
                }
            break;
            case 5:
                if (PlayTheme)
                {
                    TempRewardBtn.interactable = true;
                }
            break;
            case 6:
                if (PlayCustomWord)
                {
                    TempRewardBtn.interactable = true;
                }
            break;
        }
    }

    // 任務獎勵獲得
    public void GetReward(int MissionNum)
    {
        // The argument is a button slot (1 to 3 for the drawn missions, 4 for the bonus), not a
        // mission number 1 to 6, and it hides the static MissionNum field. Slots 1 to 3 pay 300
        // and re-check the bonus, slot 4 pays 1000, and any other value does nothing.
        switch (MissionNum)
        {
            case 1:
                SetMoney(300);
                BtnReward1.gameObject.SetActive(false);
                Clear1.SetActive(true);
                PlayerPrefs.SetInt("MissionClear1",1);

                CheckRewardAllClear();
            break;
            case 2:
                SetMoney(300);
                BtnReward2.gameObject.SetActive(false);
                Clear2.SetActive(true);
                PlayerPrefs.SetInt("MissionClear2",1);
                CheckRewardAllClear();
            break;
            case 3:
                SetMoney(300);
                BtnReward3.gameObject.SetActive(false);
                Clear3.SetActive(true);
                PlayerPrefs.SetInt("MissionClear3",1);
                CheckRewardAllClear();
            break;
            case 4:
                SetMoney(1000);
                BtnReward4.gameObject.SetActive(false);
                Clear4.SetActive(true);
                PlayerPrefs.SetInt("MissionClear4",1);
            break;
        }
    }

    private void CheckRewardAllClear()  //檢查3個任務完成
    {
        // Keys not yet written read as 0, so the bonus stays locked until all three slots have
        // been claimed.
        if (PlayerPrefs.GetInt("MissionClear1") ==1 && PlayerPrefs.GetInt("MissionClear2") ==1 && PlayerPrefs.GetInt("MissionClear3") ==1)
        {
            BtnReward4.interactable = true;
        }
    }

    private void SetMoney(int HowMuchMoney)
    {
        // Both language branches add the same amount to the stored total; only the message text
        // differs.
        if (GameData.UserLanguage == "CN")
        {
            messageBox.ShowBox_AutoClose("获得猫金币"+HowMuchMoney+"！", 0.8f);
            Player_SE.PlayOneShot((AudioClip)Resources.Load("Sound/SE/spend_coin"));
            PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+HowMuchMoney);
        }
        else
        {
            messageBox.ShowBox_AutoClose("獲得貓金幣"+HowMuchMoney+"！", 0.8f);
            Player_SE.PlayOneShot((AudioClip)Resources.Load("Sound/SE/spend_coin"));
            PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+HowMuchMoney);
        }
        Money.SetActive(false);// 刷新練習幣
        Money.SetActive(true);
        // The displayed total is read back from PlayerPrefs, so it shows the sum just written
        // above.
        Money.GetComponent<Text>().text = ""+PlayerPrefs.GetInt("Money",0);
    }

    private void CleanMissionLog()
    {
        // Clears the session play flags, shows all four buttons with interaction and animation
        // off, and hides every Clear marker; SetMissionWord then reapplies any saved claims. The
        // MissionClear PlayerPrefs keys are not touched here.
        PlayMode1 = false;
        PlayMode2 = false;
        PlayMode3 = false;
        PlayLimit = false;
        PlayTheme = false;
        PlayCustomWord = false;

        BtnReward1.gameObject.SetActive(true);
        BtnReward2.gameObject.SetActive(true);
        BtnReward3.gameObject.SetActive(true);
        BtnReward4.gameObject.SetActive(true);
        BtnReward1.GetComponent<Animator>().enabled = false;
        BtnReward2.GetComponent<Animator>().enabled = false;
        BtnReward3.GetComponent<Animator>().enabled = false;
        BtnReward4.GetComponent<Animator>().enabled = false;
        BtnReward1.interactable = false;
        BtnReward2.interactable = false;
        BtnReward3.interactable = false;
        BtnReward4.interactable = false;

        Clear1.SetActive(false);
        Clear2.SetActive(false);
        Clear3.SetActive(false);
        Clear4.SetActive(false);
    }

    public void closeView()
    {
        DayMisisonView.SetActive(false);
        Player_SE.PlayOneShot((AudioClip)Resources.Load("Sound/SE/SE_Back"));
    }
}
