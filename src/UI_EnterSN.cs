/*
 * Redeems a serial code against a Parse class by looking up the entered text as an object id. If
 * that object's Open flag is true, the flag is set to false on the server, and a set of unlocks
 * and coins is written to PlayerPrefs before the game returns to the title scene. TapOK starts the
 * check, StartCheckSN does the network work, and GetReward and BacktoTitle finish it; MyProcess
 * stops a second tap from starting another check while one runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Parse;

public class UI_EnterSN : MonoBehaviour
{
/*
輸入序號，如果正確則獲得TK

獎勵：
全字庫解鎖
解鎖ＡＤＳ功能
補助練習幣，
*/

    public GameObject SNView;
    public Text UserEnterSN;
    public MessageBox messageBox;

    private string SN_Message;

    public enum Process  // 序號檢查進行到哪個階段
    {
        Standby = 0,
        wait,          // 等待回應
    }
    private Process MyProcess;


    // Use this for initialization
    void Start () {
        
    }
    
    public void TapOK()
    {
        // Taps while a check is running are ignored; every failing branch sets Standby again so
        // the user can retry.
        if (MyProcess ==Process.Standby)
        {
            MyProcess = Process.wait;
            Debug.Log("SN="+UserEnterSN.text);
            // A device that has already redeemed a code is refused before any network call is
            // made.
            if (PlayerPrefs.GetInt("EnterSN",0) ==1) // 如果是用過輸入碼的
            {
                messageBox.ShowBox("此裝置已輸入過序號！");
                MyProcess = Process.Standby; 
            }
            else
            {
                StartCoroutine("StartCheckSN");
            }
        }
    }

    IEnumerator StartCheckSN()
    {
       ParseQuery<ParseObject> query = ParseObject.GetQuery("RewardPro");

       // The entered text is used directly as the object id.
       var t = query.GetAsync(UserEnterSN.text);
       messageBox.ShowBox_NotClose("檢查活動序號中...");

        // The task is polled every 0.5 s, so the coroutine yields to the frame loop instead of
        // blocking while it waits.
        while (!t.IsCompleted)
        {
            yield return new WaitForSeconds(0.5f);
        }

        if (t.IsFaulted)
        {
            messageBox.ShowBox("連線或密碼錯誤!");
            MyProcess = Process.Standby; 
        }

        else
        {
            bool mSNIsOpen = t.Result.Get<bool>("Open");

            if (mSNIsOpen == true)
            {
                messageBox.ShowBox_NotClose("序號正確！");
                yield return new WaitForSeconds(0.8f);
                messageBox.ShowBox_NotClose("處理中，請勿中斷...10%");
                // Builds a reference to the same object by id and saves only Open = false, so
                // later lookups of this code read false and take the used branch.
                ParseObject myObject = ParseObject.CreateWithoutData("RewardPro", UserEnterSN.text);
                myObject["Open"] = false;
                var R =myObject.SaveAsync();
                while (!R.IsCompleted)
                {
                    yield return new WaitForSeconds(0.3f);
                    yield return null;
                }
                messageBox.ShowBox_NotClose("處理中，請勿中斷...50%");
                yield return new WaitForSeconds(0.3f);
                GetReward();
            }
            else
            {
                messageBox.ShowBox("此序號已使用過!");
                // The 3 s wait delays the next attempt, because MyProcess stays at wait until it
                // ends.
                yield return new WaitForSeconds(3f);
                MyProcess = Process.Standby; 
            }
        }
    }

    private void GetReward()
    {
        Debug.Log("解鎖活動");
        PlayerPrefs.SetInt("buyGEPT2", 1);
        PlayerPrefs.SetInt("buyGEPT3", 1);
        PlayerPrefs.SetInt("buyGEPT4", 1);
        PlayerPrefs.SetInt("buyTOEIC", 1);
        PlayerPrefs.SetInt("buyTOEFL", 1);
        PlayerPrefs.SetInt("buyDixson", 1);
        PlayerPrefs.SetInt("buySPACE", 1);
        PlayerPrefs.SetInt("RemoveADS", 1);
        PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+10000); 
        // EnterSN = 1 makes TapOK refuse later attempts on this device, and Save below writes
        // every key before the scene change. MyProcess is not reset on this path.
        PlayerPrefs.SetInt("EnterSN", 1);
        

        messageBox.ShowBox_NotClose("處理中，請勿中斷...100%");
        PlayerPrefs.Save();
        StartCoroutine(BacktoTitle());
    }

    IEnumerator BacktoTitle()
    {
        messageBox.ShowBox_NotClose("獲得獎勵成功！");
        yield return new WaitForSeconds(1.5f); 
        
        UnityEngine.SceneManagement.SceneManager.LoadScene ("Scene_Title");
    }




    // 打開序號view
    public void OpenSNView()
    {
        SNView.SetActive(true);
    }
    public void CloseSNView()
    {
        SNView.SetActive(false);
    }


}
