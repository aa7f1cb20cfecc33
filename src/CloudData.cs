/*
 * Moves a player's saved progress between devices through a Parse "CloudData" object. Uploading
 * reads PlayerPrefs values and local text files into a CloudDataClass buffer through a chain of
 * coroutines, each of which updates a percentage label; it then writes every field onto the Parse
 * object and saves it. The object's id is kept locally as CloudID and is the key a player types on
 * another device. Downloading fetches the object by that typed key, raises its DTimes counter,
 * writes every field back into PlayerPrefs and the text files, and reloads game data before
 * switching scenes. The MyProcess flag stops the public entry points from starting while another
 * operation runs, and the list layouts written on upload must match the order in which the import
 * reads them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Parse;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity component whose public methods are the entry points: upload, download, opening and closing
/// the download view, key input and stopping a transfer. Every Parse task is polled from a
/// coroutine instead of being awaited, so each step runs on Unity's main thread between frames.
/// </summary>
public class CloudData : MonoBehaviour {
    /// <summary>
    /// Busy flag shared by every public entry point: each one acts only in Standby and sets wait
    /// while it works. Upload clears it only on failure, because success leaves the scene. Download
    /// clears it on failure or refusal just before calling CloseCloudDownView, which itself
    /// requires Standby.
    /// </summary>
    private Process MyProcess;
    public MessageBox MyMessage;
    /// <summary>
    /// Cloud record that ImportFile reads from. It is null while the DTimes counter save runs and
    /// is assigned only after that save has finished.
    /// </summary>
    private ParseObject DownloadParseCloudData;
    /// <summary>
    /// Scratch values reused by every stage and mission loop. They carry nothing from one call to
    /// the next.
    /// </summary>
    private int TempStar;
    private int TempScore;
    public Text CloudUploadProgressText;
    public Text ProgressTitle;
    public GameObject CloudDownView;
    /// <summary>
    /// Key typed by the player, or the stored CloudID when StopCloud runs. Both the download and
    /// the stop check pass it to Parse as the object id.
    /// </summary>
    private string UserEnterPassword;
    public InputField NameInputField;
    public GameObject Block;
    public Text DownloadTitleText;
    public Text DownloadResult;
    public GameObject EnterView;
    public GameObject DowningView;
    public Text DownAttention;
    /// <summary>
    /// Upload buffer filled in steps by the Build methods. Its lists are appended to, so their
    /// contents follow the order in which the Build calls run.
    /// </summary>
    private CloudDataClass TempData = new CloudDataClass();

    /// <summary>
    /// Mode numbers used in the PlayerPrefs page-star keys. The third mode is stored under 4, which
    /// matches the "Mode4" stage keys used for the third mode. BuildPageData and the page loop in
    /// ImportFile both walk this array, so changing it changes the list layout on both sides.
    /// </summary>
    private static readonly int[] PageModes = { 1, 2, 4 };

    public enum Process {
        Standby = 0,
        wait = 1,
    }

    // 上傳資料
    public void UploadData() {
        // Does nothing while any other transfer is running.
        if (MyProcess == Process.Standby) {
            MyProcess = Process.wait;
            StartCoroutine(BuildCloudData1());
        }
    }

    /// <summary>
    /// First upload stage: copies the scalar profile values, then 24 purchased-face flags (FaceSP13
    /// to FaceSP36) and 100 mission-unlock flags, in index order. ImportFile reads FaceSP back at
    /// index face - 13, so the starting number 13 must stay the same on both sides.
    /// </summary>
    private IEnumerator BuildCloudData1() {
        TempData.PlayerName = PlayerPrefs.GetString("RoleName");
        Debug.Log("01讀取名字完成→" + TempData.PlayerName);
        TempData.PlayerFace = PlayerPrefs.GetInt("RoleId");
        Debug.Log("02讀取使用頭像完成→" + TempData.PlayerFace);
        TempData.Money = PlayerPrefs.GetInt("Money", 0);
        Debug.Log("03讀取金幣數完成→" + TempData.Money);
        TempData.LimitLevel = PlayerPrefs.GetInt("LimitLevel2", 0);
        Debug.Log("04讀取極限挑戰完成→" + TempData.LimitLevel);
        TempData.BooksUnlock = PlayerPrefs.GetInt("HowManyBookBuy", 0);
        Debug.Log("05讀取字庫本購買數完成→" + TempData.BooksUnlock);
        TempData.buyGEPT2 = PlayerPrefs.GetInt("buyGEPT2", 0);
        Debug.Log("06讀取是否購買英檢中級完成→" + TempData.buyGEPT2);
        TempData.buyDixson = PlayerPrefs.GetInt("buyDixson", 0);
        Debug.Log("07讀取是否購買狄克森完成→" + TempData.buyDixson);
        TempData.FBGift = PlayerPrefs.GetInt("FBGift", 0);
        Debug.Log("08讀取是否FB按過讚完成→" + TempData.FBGift);
        TempData.RankParseID = PlayerPrefs.GetString("ParseID");
        Debug.Log("09讀取ParseID!完成→" + TempData.RankParseID);
        TempData.NotesUnlock = PlayerPrefs.GetInt("BuyNoteNum", 0);
        for (int face = 13; face <= 36; face++) {
            TempData.FaceSP.Add(PlayerPrefs.GetInt("FaceSP" + face, 0));
        }
        Debug.Log("10讀取已購買頭像完成");
        // These short waits only let the percentage label redraw between steps. They do not wait
        // on any work.
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "5%";
        for (int mission = 1; mission <= 100; mission++) {
            TempData.MissionUnlock.Add(PlayerPrefs.GetInt("NewMission" + mission, 0));
        }
        Debug.Log("11讀取已購任務完成");
        Debug.Log("上傳檔案 1 建立完成!!!");
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "10%";
        // Each stage starts the next one as a new coroutine, so the chain runs strictly in order:
        // profile, stages, missions, books, then notes and pages, then the Parse upload.
        StartCoroutine(BuildCloudData2());
    }

    /// <summary>
    /// Collects star and score lists for chapters 1 to 6 and then chapter 0, with three modes each,
    /// into the matching Stage lists.
    /// </summary>
    private IEnumerator BuildCloudData2() {
        BuildChap1();
        BuildChap2();
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "15%";
        BuildChap3();
        BuildChap4();
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "20%";
        BuildChap5();
        BuildChap6();
        BuildChap0();
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "25%";
        Debug.Log("上傳檔案 2 建立完成!!!");
        StartCoroutine(BuildCloudData3());
    }

    private IEnumerator BuildCloudData3() {
        BuildMissionScore();
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "30%";
        Debug.Log("上傳檔案 3 建立完成!!!");
        StartCoroutine(BuildCloudData4());
    }

    private IEnumerator BuildCloudData4() {
        BuildBookData();
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "40%";
        Debug.Log("上傳檔案 4 建立完成!!!");
        StartCoroutine(BuildCloudData5());
    }

    /// <summary>
    /// Loads the notes, the space purchase flag, the first-open reward and the page stars.
    /// BuildPageData runs last, just before the upload coroutine starts.
    /// </summary>
    private IEnumerator BuildCloudData5() {
        BuildNoteData();
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "55%";
        TempData.BuySpace = PlayerPrefs.GetInt("buySPACE", 0);
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "60%";
        TempData.ProMoney = PlayerPrefs.GetInt("FirstOpenReward", 0);
        BuildPageData();
        CloudUploadProgressText.text = "65%";
        Debug.Log("上傳檔案 5 建立完成!!!");
        // Started by method name, so UploadCloudData must keep exactly this name. The same holds
        // for the other coroutines in this class that are started by string.
        StartCoroutine("UploadCloudData");
    }

    /// <summary>
    /// Writes every collected field onto one CloudData object and saves it, checking the save task
    /// once per frame until it finishes.
    /// </summary>
    private IEnumerator UploadCloudData() {
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "70%";
        ParseObject parseData = new ParseObject("CloudData");
        // With a stored CloudID the object is addressed by that id, so the save overwrites the
        // fields of the existing cloud record instead of creating a new one. The fresh object
        // created just above is then discarded.
        if (PlayerPrefs.GetString("CloudID") != string.Empty) {
            Debug.Log("有備份過，使用備份方式覆蓋");
            parseData = ParseObject.CreateWithoutData("CloudData", PlayerPrefs.GetString("CloudID"));
        }
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "75%";
        parseData["Name"] = TempData.PlayerName;
        parseData["Face"] = TempData.PlayerFace;
        parseData["Money"] = TempData.Money;
        parseData["CLimit2"] = TempData.LimitLevel;
        parseData["BooksUnlock"] = TempData.BooksUnlock;
        parseData["buyGEPT2"] = TempData.buyGEPT2;
        parseData["buyDixson"] = TempData.buyDixson;
        parseData["FBGift"] = TempData.FBGift;
        parseData["RankID"] = TempData.RankParseID;
        parseData["FaceSP"] = TempData.FaceSP;
        parseData["MissionsUnlock"] = TempData.MissionUnlock;
        parseData["NotesUnlock"] = TempData.NotesUnlock;
        parseData["S_M1C1"] = TempData.Stage_M1C1;
        parseData["S_M2C1"] = TempData.Stage_M2C1;
        parseData["S_M3C1"] = TempData.Stage_M3C1;
        parseData["S_M1C2"] = TempData.Stage_M1C2;
        parseData["S_M2C2"] = TempData.Stage_M2C2;
        parseData["S_M3C2"] = TempData.Stage_M3C2;
        parseData["S_M1C3"] = TempData.Stage_M1C3;
        parseData["S_M2C3"] = TempData.Stage_M2C3;
        parseData["S_M3C3"] = TempData.Stage_M3C3;
        parseData["S_M1C4"] = TempData.Stage_M1C4;
        parseData["S_M2C4"] = TempData.Stage_M2C4;
        parseData["S_M3C4"] = TempData.Stage_M3C4;
        parseData["S_M1C5"] = TempData.Stage_M1C5;
        parseData["S_M2C5"] = TempData.Stage_M2C5;
        parseData["S_M3C5"] = TempData.Stage_M3C5;
        parseData["S_M1C6"] = TempData.Stage_M1C6;
        parseData["S_M2C6"] = TempData.Stage_M2C6;
        parseData["S_M3C6"] = TempData.Stage_M3C6;
        parseData["S_M1C0"] = TempData.Stage_M1C0;
        parseData["S_M2C0"] = TempData.Stage_M2C0;
        parseData["S_M3C0"] = TempData.Stage_M3C0;
        parseData["S_Mission"] = TempData.Stage_Mission;
        parseData["Note1"] = TempData.UserBuildNote1;
        parseData["Note2"] = TempData.UserBuildNote2;
        parseData["Note3"] = TempData.UserBuildNote3;
        parseData["Note4"] = TempData.UserBuildNote4;
        parseData["Note5"] = TempData.UserBuildNote5;
        parseData["Note6"] = TempData.UserBuildNote6;
        parseData["Note7"] = TempData.UserBuildNote7;
        parseData["Note8"] = TempData.UserBuildNote8;
        parseData["Book1"] = TempData.Book1;
        parseData["Book2"] = TempData.Book2;
        parseData["Book3"] = TempData.Book3;
        parseData["Book4"] = TempData.Book4;
        parseData["Book5"] = TempData.Book5;
        parseData["Book6"] = TempData.Book6;
        parseData["Space"] = TempData.BuySpace;
        parseData["ProMoney"] = TempData.ProMoney;
        // Every upload resets the download counter to 0. DownloadCloudData accepts the record
        // while DTimes is 0 or 1 and raises it by one; StopCloudCheck acts only while it is 0.
        parseData["DTimes"] = 0;
        parseData["PageAllStar"] = TempData.AllStar_Page;
        yield return new WaitForSeconds(0.2f);
        CloudUploadProgressText.text = "80%";
        Debug.Log("Uploading...");
        // Polled with one-frame yields until the task finishes, whether it completes, faults or is
        // canceled.
        Task saveTask = parseData.SaveAsync();
        while (!saveTask.IsCompleted) {
            yield return null;
        }
        CloudUploadProgressText.text = "90%";
        // On failure the flag returns to Standby so the player can try again. CloudID and
        // CloudDataLock stay as they were.
        if (saveTask.IsCanceled || saveTask.IsFaulted) {
            Debug.Log("上傳CloudData失敗!!");
            CloudUploadProgressText.text = "轉移失敗!";
            MyProcess = Process.Standby;
        } else {
            Debug.Log("上傳CloudData成功!!");
            // The new object's id is stored only the first time. Later uploads reuse it above, so
            // the player's key stays the same across uploads.
            if (PlayerPrefs.GetString("CloudID") == string.Empty) {
                PlayerPrefs.SetString("CloudID", parseData.ObjectId);
            }
            CloudUploadProgressText.text = "100%";
            // Setting CloudDataLock to 1 marks this device's data as uploaded; StopCloudCheck sets
            // it back to 0.
            PlayerPrefs.SetInt("CloudDataLock", 1);
            PlayerPrefs.Save();
            StartCoroutine("ShowCloudKey");
        }
    }

    /// <summary>
    /// Builds a flat list of page star ratings. Chapter 0 has 3 pages per mode and chapters 1 to 6
    /// have 5, so with three modes the list holds 3*3 + 6*3*5 = 99 entries. They are ordered by
    /// chapter, then mode, then page, and ImportFile walks the same order with one running index.
    /// </summary>
    private void BuildPageData() {
        Debug.Log("建立整頁玩法星級陣列...");
        foreach (int mode in PageModes) {
            for (int page = 1; page <= 3; page++) {
                TempData.AllStar_Page.Add(PlayerPrefs.GetInt("Star_Mode" + mode + "_Chap0_Page" + page, 0));
            }
        }
        for (int chapter = 1; chapter <= 6; chapter++) {
            foreach (int mode in PageModes) {
                for (int page = 1; page <= 5; page++) {
                    TempData.AllStar_Page.Add(PlayerPrefs.GetInt("Star_Mode" + mode + "_Chap" + chapter + "_Page" + page, 0));
                }
            }
        }
        Debug.Log("完成整頁玩法星級陣列!");
    }

    /// <summary>
    /// Each mode loop appends a star and score pair for every stage and stops after the first stage
    /// whose star is 0, keeping that zero pair. Example: stars 3, 2 and 1 for stages 1 to 3 and no
    /// star for stage 4 give eight entries, while a fully starred chapter gives 200. ImportStages
    /// stops at the same zero star, so it never reads past the end of the list.
    /// </summary>
    private void BuildChap1() {
        Debug.Log("建立第1章 玩法1 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Ch1_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Ch1_St" + stage, 0);
            TempData.Stage_M1C1.Add(TempStar);
            TempData.Stage_M1C1.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第1章 玩法2 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch1_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode2Ch1_St" + stage, 0);
            TempData.Stage_M2C1.Add(TempStar);
            TempData.Stage_M2C1.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第1章 玩法3 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            // The third mode's list reads the Mode4 keys, in line with PageModes.
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch1_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode4Ch1_St" + stage, 0);
            TempData.Stage_M3C1.Add(TempStar);
            TempData.Stage_M3C1.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
    }

    private void BuildChap2() {
        Debug.Log("建立第2章 玩法1 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Ch2_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Ch2_St" + stage, 0);
            TempData.Stage_M1C2.Add(TempStar);
            TempData.Stage_M1C2.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第2章 玩法2 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch2_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode2Ch2_St" + stage, 0);
            TempData.Stage_M2C2.Add(TempStar);
            TempData.Stage_M2C2.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第2章 玩法3 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch2_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode4Ch2_St" + stage, 0);
            TempData.Stage_M3C2.Add(TempStar);
            TempData.Stage_M3C2.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
    }

    private void BuildChap3() {
        Debug.Log("建立第3章 玩法1 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Ch3_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Ch3_St" + stage, 0);
            TempData.Stage_M1C3.Add(TempStar);
            TempData.Stage_M1C3.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第3章 玩法2 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch3_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode2Ch3_St" + stage, 0);
            TempData.Stage_M2C3.Add(TempStar);
            TempData.Stage_M2C3.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第3章 玩法3 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch3_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode4Ch3_St" + stage, 0);
            TempData.Stage_M3C3.Add(TempStar);
            TempData.Stage_M3C3.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
    }

    private void BuildChap4() {
        Debug.Log("建立第4章 玩法1 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Ch4_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Ch4_St" + stage, 0);
            TempData.Stage_M1C4.Add(TempStar);
            TempData.Stage_M1C4.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第4章 玩法2 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch4_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode2Ch4_St" + stage, 0);
            TempData.Stage_M2C4.Add(TempStar);
            TempData.Stage_M2C4.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第4章 玩法3 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch4_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode4Ch4_St" + stage, 0);
            TempData.Stage_M3C4.Add(TempStar);
            TempData.Stage_M3C4.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
    }

    private void BuildChap5() {
        Debug.Log("建立第5章 玩法1 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Ch5_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Ch5_St" + stage, 0);
            TempData.Stage_M1C5.Add(TempStar);
            TempData.Stage_M1C5.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第5章 玩法2 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch5_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode2Ch5_St" + stage, 0);
            TempData.Stage_M2C5.Add(TempStar);
            TempData.Stage_M2C5.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第5章 玩法3 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch5_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode4Ch5_St" + stage, 0);
            TempData.Stage_M3C5.Add(TempStar);
            TempData.Stage_M3C5.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
    }

    private void BuildChap6() {
        Debug.Log("建立第6章 玩法1 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Ch6_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Ch6_St" + stage, 0);
            TempData.Stage_M1C6.Add(TempStar);
            TempData.Stage_M1C6.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第6章 玩法2 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch6_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode2Ch6_St" + stage, 0);
            TempData.Stage_M2C6.Add(TempStar);
            TempData.Stage_M2C6.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第6章 玩法3 星級&分數資料...");
        for (int stage = 1; stage <= 100; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch6_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode4Ch6_St" + stage, 0);
            TempData.Stage_M3C6.Add(TempStar);
            TempData.Stage_M3C6.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
    }

    /// <summary>
    /// Follows the same pattern for chapter 0 with at most 70 stages; ImportChapter(0, 70) uses the
    /// same bound.
    /// </summary>
    private void BuildChap0() {
        Debug.Log("建立第0章 玩法1 星級&分數資料...");
        for (int stage = 1; stage <= 70; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Ch0_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Ch0_St" + stage, 0);
            TempData.Stage_M1C0.Add(TempStar);
            TempData.Stage_M1C0.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第0章 玩法2 星級&分數資料...");
        for (int stage = 1; stage <= 70; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch0_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode2Ch0_St" + stage, 0);
            TempData.Stage_M2C0.Add(TempStar);
            TempData.Stage_M2C0.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
        Debug.Log("建立第0章 玩法3 星級&分數資料...");
        for (int stage = 1; stage <= 70; stage++) {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch0_St" + stage, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mode4Ch0_St" + stage, 0);
            TempData.Stage_M3C0.Add(TempStar);
            TempData.Stage_M3C0.Add(TempScore);
            if (TempStar == 0) {
                break;
            }
        }
    }

    /// <summary>
    /// Unlike the chapter loops, this loop never stops early, so each call appends exactly 200
    /// entries, a star then a score for each mission. ImportFile reads all 100 pairs back by index.
    /// </summary>
    private void BuildMissionScore() {
        Debug.Log("建立主題挑戰 星級&分數資料...");
        for (int mission = 1; mission <= 100; mission++) {
            TempStar = PlayerPrefs.GetInt("Star_Mission" + mission, 0);
            TempScore = PlayerPrefs.GetInt("Score_Mission" + mission, 0);
            TempData.Stage_Mission.Add(TempStar);
            TempData.Stage_Mission.Add(TempScore);
        }
    }

    /// <summary>
    /// The eight note files become Note1 to Note8 in the upload. ImportFile writes each one back to
    /// the same file name.
    /// </summary>
    private void BuildNoteData() {
        TempData.UserBuildNote1 = Tool_TextData.LoadTextFile("UserCreatWord.txt");
        TempData.UserBuildNote2 = Tool_TextData.LoadTextFile("UserCreatWord2.txt");
        TempData.UserBuildNote3 = Tool_TextData.LoadTextFile("UserCreatWord3.txt");
        TempData.UserBuildNote4 = Tool_TextData.LoadTextFile("UserCreatWord4.txt");
        TempData.UserBuildNote5 = Tool_TextData.LoadTextFile("UserCreatWord5.txt");
        TempData.UserBuildNote6 = Tool_TextData.LoadTextFile("UserCreatWord6.txt");
        TempData.UserBuildNote7 = Tool_TextData.LoadTextFile("UserCreatWord7.txt");
        TempData.UserBuildNote8 = Tool_TextData.LoadTextFile("UserCreatWord8.txt");
    }

    /// <summary>
    /// Book1 to Book6 come from these six files. ImportFile saves each field back under the
    /// matching file name, so the pairs must stay aligned on both sides.
    /// </summary>
    private void BuildBookData() {
        TempData.Book1 = Tool_TextData.LoadTextFile("CustomWords.txt");
        TempData.Book2 = Tool_TextData.LoadTextFile("WrongWords.txt");
        TempData.Book3 = Tool_TextData.LoadTextFile("UserWordData1.txt");
        TempData.Book4 = Tool_TextData.LoadTextFile("UserWordData2.txt");
        TempData.Book5 = Tool_TextData.LoadTextFile("UserWordData3.txt");
        TempData.Book6 = Tool_TextData.LoadTextFile("UserWordData4.txt");
    }

    /// <summary>
    /// Runs only after a successful save: shows the completion message for one second, then loads
    /// the title scene.
    /// </summary>
    private IEnumerator ShowCloudKey() {
        yield return new WaitForSeconds(1f);
        if (GameData.UserLanguage == "CN") {
            CloudUploadProgressText.text = "转移资料备份完成";
        } else {
            CloudUploadProgressText.text = "轉移資料備份完成";
        }
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Scene_Title");
    }

    // 下載資料
    public void DownloadData() {
        // Replaces the key entry view with the progress view before the fetch starts.
        if (MyProcess == Process.Standby) {
            MyProcess = Process.wait;
            EnterView.SetActive(false);
            DowningView.SetActive(true);
            if (GameData.UserLanguage == "CN") {
                DownloadTitleText.text = "下载中...";
                DownAttention.text = "请勿中断，并保持连线状况良好。";
            } else {
                DownloadTitleText.text = "下載中...";
                DownAttention.text = "請勿中斷，並保持連線狀況良好。";
            }
            StartCoroutine("DownloadCloudData");
        }
    }

    /// <summary>
    /// Fetches the record whose object id equals the typed key. The displayed progress is only a
    /// timer: it starts at 1, rises by one every 0.3 s and holds at 39 until the fetch ends. A
    /// faulted fetch covers both an unknown key and a network error, so one message names both
    /// causes.
    /// </summary>
    private IEnumerator DownloadCloudData() {
        ParseQuery<ParseObject> query = ParseObject.GetQuery("CloudData");
        Task<ParseObject> getTask = query.GetAsync(UserEnterPassword);
        int progress = 1;
        while (!getTask.IsCompleted) {
            Debug.Log("取得檔案中...");
            DownloadResult.text = progress + "%";
            // The cap keeps the timer below 40, where the counter save phase starts.
            if (progress < 39) {
                progress++;
            }
            yield return new WaitForSeconds(0.3f);
        }
        if (getTask.IsFaulted) {
            if (GameData.UserLanguage == "CN") {
                DownloadResult.text = "连线或密码错误!";
            } else {
                DownloadResult.text = "連線或密碼錯誤!";
            }
            DownloadTitleText.gameObject.SetActive(false);
            yield return new WaitForSeconds(1.5f);
            // The flag must be back in Standby before CloseCloudDownView runs, or that method does
            // nothing.
            MyProcess = Process.Standby;
            CloseCloudDownView();
        } else {
            Debug.Log("密碼正確!");
            Debug.Log("下載完成!檢查下載次數...." + getTask.Result.Get<int>("DTimes"));
            // A record is accepted while DTimes is at most 1. Because upload resets it to 0, one
            // upload allows two downloads: 0 becomes 1, then 1 becomes 2, and a third attempt sees
            // 2 and is refused.
            if (getTask.Result.Get<int>("DTimes") <= 1) {
                Debug.Log("可使用檔案!!");
                DownloadParseCloudData = null;
                // A data-less reference to the same object carries only the raised DTimes value,
                // so saving it changes that one field on the record.
                ParseObject counterObject = ParseObject.CreateWithoutData("CloudData", UserEnterPassword);
                counterObject["DTimes"] = getTask.Result.Get<int>("DTimes") + 1;
                Task saveTask = counterObject.SaveAsync();
                // Save progress starts at 40 and holds at 49. Each pass of the loop waits 0.3 s
                // and then one more frame.
                int saveProgress = 40;
                DownloadResult.text = saveProgress + "%";
                while (!saveTask.IsCompleted) {
                    DownloadResult.text = saveProgress + "%";
                    yield return new WaitForSeconds(0.3f);
                    if (saveProgress < 49) {
                        saveProgress++;
                    }
                    yield return null;
                }
                // Assigned only after the counter save has finished, so ImportFile reads the
                // record fetched above.
                DownloadParseCloudData = getTask.Result;
                yield return new WaitForSeconds(0.3f);
                DownloadResult.text = "50%";
                ImportFile();
            } else {
                // Refused: the message stays on screen for 3 seconds before the view closes.
                if (GameData.UserLanguage == "CN") {
                    DownloadTitleText.gameObject.SetActive(false);
                    DownloadResult.text = "超过下载次数!";
                    DownAttention.text = "请洽客服人员";
                } else {
                    DownloadTitleText.gameObject.SetActive(false);
                    DownloadResult.text = "超過下載次數!";
                    DownAttention.text = "請洽客服人員";
                }
                yield return new WaitForSeconds(3f);
                MyProcess = Process.Standby;
                CloseCloudDownView();
            }
        }
    }

    /// <summary>
    /// Copies the record back into PlayerPrefs and the text files using the layouts the upload
    /// built. The GEPT2, Dixson and space purchase flags are left as they are locally when
    /// GameData.IsPro is set. Lists are read by fixed index, so the record needs at least 24 FaceSP
    /// entries, 100 MissionsUnlock entries, 200 S_Mission entries and 99 PageAllStar entries.
    /// </summary>
    private void ImportFile() {
        Debug.Log("[ ================ 開始寫入檔案... ================ ]");
        // The downloaded object's id becomes this device's CloudID, so a later upload from here
        // overwrites the same record.
        PlayerPrefs.SetString("CloudID", DownloadParseCloudData.ObjectId);
        PlayerPrefs.SetString("RoleName", DownloadParseCloudData.Get<string>("Name"));
        PlayerPrefs.SetInt("RoleId", DownloadParseCloudData.Get<int>("Face"));
        PlayerPrefs.SetInt("Money", DownloadParseCloudData.Get<int>("Money"));
        PlayerPrefs.SetInt("LimitLevel2", DownloadParseCloudData.Get<int>("CLimit2"));
        PlayerPrefs.SetInt("HowManyBookBuy", DownloadParseCloudData.Get<int>("BooksUnlock"));
        if (!GameData.IsPro) {
            PlayerPrefs.SetInt("buyGEPT2", DownloadParseCloudData.Get<int>("buyGEPT2"));
            PlayerPrefs.SetInt("buyDixson", DownloadParseCloudData.Get<int>("buyDixson"));
        }
        PlayerPrefs.SetInt("FBGift", DownloadParseCloudData.Get<int>("FBGift"));
        PlayerPrefs.SetString("ParseID", DownloadParseCloudData.Get<string>("RankID"));
        PlayerPrefs.SetInt("BuyNoteNum", DownloadParseCloudData.Get<int>("NotesUnlock"));
        // The index face - 13 maps FaceSP13 to entry 0 and FaceSP36 to entry 23.
        IList<object> faces = DownloadParseCloudData.Get<List<object>>("FaceSP");
        for (int face = 13; face <= 36; face++) {
            PlayerPrefs.SetInt("FaceSP" + face, Convert.ToInt32(faces[face - 13]));
        }
        DownloadResult.text = "55%";
        IList<object> missions = DownloadParseCloudData.Get<List<object>>("MissionsUnlock");
        for (int mission = 0; mission < 100; mission++) {
            PlayerPrefs.SetInt("NewMission" + (mission + 1), Convert.ToInt32(missions[mission]));
        }
        // Stars are at even indexes and scores at odd ones; for example, mission 5 reads entries 8
        // and 9.
        missions = DownloadParseCloudData.Get<List<object>>("S_Mission");
        for (int mission = 0; mission < 100; mission++) {
            PlayerPrefs.SetInt("Star_Mission" + (mission + 1), Convert.ToInt32(missions[mission * 2]));
            PlayerPrefs.SetInt("Score_Mission" + (mission + 1), Convert.ToInt32(missions[mission * 2 + 1]));
        }
        DownloadResult.text = "60%";
        // Chapters 1 to 6 take up to 100 stages and chapter 0 up to 70, matching the bounds of the
        // upload loops.
        ImportChapter(1, 100);
        DownloadResult.text = "63%";
        ImportChapter(2, 100);
        DownloadResult.text = "66%";
        ImportChapter(3, 100);
        DownloadResult.text = "69%";
        ImportChapter(4, 100);
        DownloadResult.text = "72%";
        ImportChapter(5, 100);
        DownloadResult.text = "75%";
        ImportChapter(6, 100);
        DownloadResult.text = "78%";
        ImportChapter(0, 70);
        DownloadResult.text = "80%";
        // The running index spans both loops and reaches 99 after chapter 6, following the order
        // in which BuildPageData wrote the list.
        IList<object> pageStars = DownloadParseCloudData.Get<List<object>>("PageAllStar");
        int index = 0;
        foreach (int mode in PageModes) {
            for (int page = 1; page <= 3; page++) {
                PlayerPrefs.SetInt("Star_Mode" + mode + "_Chap0_Page" + page, Convert.ToInt32(pageStars[index]));
                index++;
            }
        }
        for (int chapter = 1; chapter <= 6; chapter++) {
            foreach (int mode in PageModes) {
                for (int page = 1; page <= 5; page++) {
                    PlayerPrefs.SetInt("Star_Mode" + mode + "_Chap" + chapter + "_Page" + page, Convert.ToInt32(pageStars[index]));
                    index++;
                }
            }
        }
        DownloadResult.text = "83%";
        Tool_TextData.SaveTextFile("CustomWords.txt", DownloadParseCloudData.Get<string>("Book1"));
        Tool_TextData.SaveTextFile("WrongWords.txt", DownloadParseCloudData.Get<string>("Book2"));
        Tool_TextData.SaveTextFile("UserWordData1.txt", DownloadParseCloudData.Get<string>("Book3"));
        Tool_TextData.SaveTextFile("UserWordData2.txt", DownloadParseCloudData.Get<string>("Book4"));
        Tool_TextData.SaveTextFile("UserWordData3.txt", DownloadParseCloudData.Get<string>("Book5"));
        Tool_TextData.SaveTextFile("UserWordData4.txt", DownloadParseCloudData.Get<string>("Book6"));
        DownloadResult.text = "85%";
        Tool_TextData.SaveTextFile("UserCreatWord.txt", DownloadParseCloudData.Get<string>("Note1"));
        Tool_TextData.SaveTextFile("UserCreatWord2.txt", DownloadParseCloudData.Get<string>("Note2"));
        Tool_TextData.SaveTextFile("UserCreatWord3.txt", DownloadParseCloudData.Get<string>("Note3"));
        Tool_TextData.SaveTextFile("UserCreatWord4.txt", DownloadParseCloudData.Get<string>("Note4"));
        Tool_TextData.SaveTextFile("UserCreatWord5.txt", DownloadParseCloudData.Get<string>("Note5"));
        Tool_TextData.SaveTextFile("UserCreatWord6.txt", DownloadParseCloudData.Get<string>("Note6"));
        Tool_TextData.SaveTextFile("UserCreatWord7.txt", DownloadParseCloudData.Get<string>("Note7"));
        Tool_TextData.SaveTextFile("UserCreatWord8.txt", DownloadParseCloudData.Get<string>("Note8"));
        DownloadResult.text = "90%";
        if (!GameData.IsPro) {
            PlayerPrefs.SetInt("buySPACE", DownloadParseCloudData.Get<int>("Space"));
        }
        PlayerPrefs.SetInt("FirstOpenReward", DownloadParseCloudData.Get<int>("ProMoney"));
        DownloadResult.text = "95%";
        PlayerPrefs.Save();
        Debug.Log("[ ================ 寫入檔案完成!! ================ ]");
        // Started by name, like the other string-started coroutines in this class.
        StartCoroutine("ReloadData");
    }

    // 寫入一章三種玩法的星級與分數
    private void ImportChapter(int chapter, int stageCount) {
        ImportStages("S_M1C" + chapter, "Star_Ch" + chapter + "_St", "Score_Ch" + chapter + "_St", "Chapter" + chapter + "Mode1LastStage", stageCount);
        ImportStages("S_M2C" + chapter, "Star_Mode2Ch" + chapter + "_St", "Score_Mode2Ch" + chapter + "_St", "Chapter" + chapter + "Mode2LastStage", stageCount);
        ImportStages("S_M3C" + chapter, "Star_Mode4Ch" + chapter + "_St", "Score_Mode4Ch" + chapter + "_St", "Chapter" + chapter + "Mode4LastStage", stageCount);
    }

    /// <summary>
    /// Writes one mode's star and score pairs from stage 1 onward and records the last reached
    /// stage under lastStageKey. The first stage with a star of 0 sets that key to its own stage
    /// number and ends the loop. If every stage up to stageCount has stars, the final pass sets it
    /// to stageCount. Example: entries [3,900, 2,700, 0,0] give stars to stages 1 and 2, then stage
    /// 3 has star 0, so lastStageKey becomes 3.
    /// </summary>
    private void ImportStages(string field, string starPrefix, string scorePrefix, string lastStageKey, int stageCount) {
        IList<object> stages = DownloadParseCloudData.Get<List<object>>(field);
        for (int stage = 0; stage < stageCount; stage++) {
            PlayerPrefs.SetInt(starPrefix + (stage + 1), Convert.ToInt32(stages[stage * 2]));
            PlayerPrefs.SetInt(scorePrefix + (stage + 1), Convert.ToInt32(stages[stage * 2 + 1]));
            // Runs before the zero check, so a zero star on the final stage still ends with
            // stageCount, which is the same value.
            if (stage == stageCount - 1) {
                PlayerPrefs.SetInt(lastStageKey, stageCount);
            }
            if (Convert.ToInt32(stages[stage * 2]) == 0) {
                PlayerPrefs.SetInt(lastStageKey, stage + 1);
                break;
            }
        }
    }

    /// <summary>
    /// Clears GameData.InitialLoad and calls GameData.DataInitialLoad, then after a 2 s pause
    /// checks every 0.2 s until InitialLoad is true again before reporting success.
    /// </summary>
    private IEnumerator ReloadData() {
        Debug.Log("Loading資料...");
        yield return new WaitForSeconds(1f);
        DownloadResult.text = "97%";
        GameData.InitialLoad = false;
        GameData.DataInitialLoad();
        DownloadResult.text = "99%";
        yield return new WaitForSeconds(2f);
        while (!GameData.InitialLoad) {
            yield return new WaitForSeconds(0.2f);
        }
        Debug.Log("Loading完成!");
        DownloadResult.text = "100%";
        DownloadTitleText.gameObject.SetActive(false);
        DownloadResult.text = "資料繼承成功！";
        yield return new WaitForSeconds(1f);
        // Stops every coroutine on this component before the scene change.
        StopAllCoroutines();
        // Non-Pro builds open the store scene with CloudToStore set; Pro builds load the Empty
        // scene.
        if (!GameData.IsPro) {
            GameData.CloudToStore = true;
            SceneManager.LoadScene("Scene_Store");
        } else {
            SceneManager.LoadScene("Empty");
        }
    }

    /// <summary>
    /// Resets the key, the input field and the views to the entry state. The flag is set and
    /// cleared within this call, so it only refuses to act while a transfer is running.
    /// </summary>
    public void OpenCloudDownView() {
        if (MyProcess == Process.Standby) {
            MyProcess = Process.wait;
            UserEnterPassword = string.Empty;
            if (GameData.UserLanguage == "CN") {
                DownloadTitleText.text = "请输入您的继承密码";
            } else {
                DownloadTitleText.text = "請輸入您的繼承密碼";
            }
            NameInputField.text = string.Empty;
            CloudDownView.SetActive(true);
            EnterView.SetActive(true);
            DowningView.SetActive(false);
            DownloadTitleText.gameObject.SetActive(true);
            MyProcess = Process.Standby;
        }
    }

    public void CloseCloudDownView() {
        if (MyProcess == Process.Standby) {
            MyProcess = Process.wait;
            CloudDownView.SetActive(false);
            MyProcess = Process.Standby;
        }
    }

    /// <summary>
    /// Keeps UserEnterPassword in step with the field. Block stays active until the key has 8 or
    /// more characters: 7 characters keep it active and 8 hide it.
    /// </summary>
    public void InputTextUpdate() {
        UserEnterPassword = NameInputField.text;
        if (UserEnterPassword.Length >= 8) {
            Block.SetActive(false);
        } else {
            Block.SetActive(true);
        }
    }

    // 停止雲端繼承
    public void StopCloud() {
        // Checks, from this device, whether its own uploaded record is still unused before
        // clearing the local upload lock.
        if (MyProcess == Process.Standby) {
            MyProcess = Process.wait;
            MyMessage.ShowBox_NotClose("Checking...");
            // The stored CloudID serves as the key here instead of typed input.
            UserEnterPassword = PlayerPrefs.GetString("CloudID");
            StartCoroutine("StopCloudCheck");
        }
    }

    /// <summary>
    /// Allows stopping only while DTimes is 0. It then raises DTimes to 1, which still allows one
    /// download under DownloadCloudData's limit, sets CloudDataLock to 0 and returns to the title
    /// scene. With DTimes at 1 or more, the record counts as already moved to another device and a
    /// message says so.
    /// </summary>
    private IEnumerator StopCloudCheck() {
        ParseQuery<ParseObject> query = ParseObject.GetQuery("CloudData");
        Task<ParseObject> getTask = query.GetAsync(UserEnterPassword);
        while (!getTask.IsCompleted) {
            Debug.Log("取得檔案中...");
            yield return new WaitForSeconds(0.2f);
        }
        // A failed fetch only closes the box and frees the flag; no message is shown.
        if (getTask.IsFaulted) {
            Debug.Log("取得檔案失敗...");
            MyMessage.CloseBox();
            MyProcess = Process.Standby;
        } else {
            Debug.Log("檢查下載次數...." + getTask.Result.Get<int>("DTimes"));
            if (getTask.Result.Get<int>("DTimes") < 1) {
                Debug.Log("可使用檔案!!");
                ParseObject counterObject = ParseObject.CreateWithoutData("CloudData", UserEnterPassword);
                counterObject["DTimes"] = getTask.Result.Get<int>("DTimes") + 1;
                Task saveTask = counterObject.SaveAsync();
                // Each pass waits 0.2 s and then one more frame before checking the save task
                // again.
                while (!saveTask.IsCompleted) {
                    yield return new WaitForSeconds(0.2f);
                    yield return null;
                }
                MyMessage.CloseBox();
                PlayerPrefs.SetInt("CloudDataLock", 0);
                SceneManager.LoadScene("Scene_Title");
            } else {
                MyMessage.CloseBox();
                if (GameData.UserLanguage == "CN") {
                    MyMessage.ShowBox("资料已转移至新装置!\n若有疑问请洽客服人员");
                } else {
                    MyMessage.ShowBox("資料已轉移至新裝置!\n若有疑問請洽客服人員");
                }
                MyProcess = Process.Standby;
            }
        }
    }
}
