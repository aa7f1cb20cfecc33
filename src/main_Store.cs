/*
 * Runs an in-app purchase screen for Android and iOS. It collects product IDs from the UI items
 * and starts the platform store, then shows the returned prices and caches two of them in
 * PlayerPrefs. It unlocks an item when a purchase or restore completes. MyProcess acts as a gate:
 * the buy, restore, link and back actions proceed only in Standby, and requests move it to wait or
 * Purchase. Store results arrive through static events subscribed in OnEnable and removed in
 * OnDisable. On Android a restore walks the cached inventory one purchase at a time, continuing
 * from the consume callbacks until the list is empty.
 */
using Prime31;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using static UnityEngine.Input;
using static UnityEngine.Application;
using static GameData;


public class Main_Store : MonoBehaviour {
    /// <summary>
    /// States of the screen: Standby is the only state in which the user actions are accepted,
    /// Purchase and wait mark an open request or a scene transition, and Ready holds until the
    /// opening coroutine finishes.
    /// </summary>
    public enum Process {
        Ready,
        Standby,
        Purchase,
        wait
    };

    IOSStoreManager MyStore_IOS;
    /// <summary>
    /// Set by the billing-support callback. Together with HavequeryInventory it makes the Android
    /// inventory query start once, from whichever of StoreInit or billingSupportedEvent first finds
    /// billing supported.
    /// </summary>
    bool isbillingSupported = false;
    private bool HavequeryInventory = false;
    /// <summary>
    /// Starting in Ready means Escape and the buttons do nothing until InScene or FromCloud sets
    /// Standby.
    /// </summary>
    Process MyProcess = Process.Ready;

    //商品
    List<string> ProductIDs = new List<string>();

    //UI
    [SerializeField]
    public UI_StoreItem[] StoreItems;
    [SerializeField]
    public MessageBox messageBox;
    public RectTransform ScrollbarTransform;
    public GameObject WaitingBlock;

    //音效
    public AudioClip SE_Back;
    public AudioClip SE_OK;
    public AudioClip SE_Buy;

    public AudioSource SE_AudioPlayer;
    public AudioSource BG_AudioPlayer;




    //銀幣
    public Text Price1, Price2, Price3, Price4, Price5, Price6;

    //位移
    public RectTransform Items;
    public RectTransform Rec_Restore, Rec_Back;
    public RectTransform Rec_Top, Rec_Scroll;

    /// <summary>
    /// Passed to GoogleIAB.init when the store starts on Android.
    /// </summary>
    string AndroidKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    /// <summary>
    /// Product of the purchase in progress, set just before the purchase request.
    /// purchaseFailedEvent looks it up in the cached inventory, and it is cleared when the purchase
    /// ends.
    /// </summary>
    string ProductingID = string.Empty;

    /// <summary>
    /// Owned purchases from the last Android inventory query. The Android restore removes entries
    /// from the front as it handles them, so after a restore the list is empty.
    /// </summary>
    List<GooglePurchase> GooglePurchases = new List<GooglePurchase>();

    /// <summary>
    /// True while an Android restore is walking GooglePurchases. The consume callbacks read it to
    /// choose between continuing the restore and treating the result as a normal purchase.
    /// </summary>
    bool Restoring = false;



    /// <summary>
    /// Each subscription here has a matching removal in OnDisable, so handlers on a disabled screen
    /// are not called by the static store events.
    /// </summary>
    void OnEnable() {
#region iOSStore
        IOSStoreManager.OnUseProduct += AchieveProduct;
        IOSStoreManager.ValidateFinish += ValidateFinish;
        IOSStoreManager.CancelBuy += CancelBuy;
        IOSStoreManager.OnCancelRestore += RestoreCancel;
        IOSStoreManager.OnCompleteRestore += RestoreOK;
#endregion
#region androidStore
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += ValidateFinish_Android;
        GoogleIABManager.queryInventoryFailedEvent += ValidateFailed_Android;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
#endregion
    }

    void OnDisable() {
#region iOSStore
        IOSStoreManager.OnUseProduct -= AchieveProduct;
        IOSStoreManager.ValidateFinish -= ValidateFinish;
        IOSStoreManager.CancelBuy -= CancelBuy;
        IOSStoreManager.OnCancelRestore -= RestoreCancel;
        IOSStoreManager.OnCompleteRestore -= RestoreOK;
#endregion
#region androidStore
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= ValidateFinish_Android;
        GoogleIABManager.queryInventoryFailedEvent -= ValidateFailed_Android;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
#endregion
    }


    /// <summary>
    /// Cached prices are shown first so text appears before the store answers. StoreItemsInit must
    /// run before StoreInit because StoreInit passes ProductIDs to the store.
    /// </summary>
    void Start() {
        SE_AudioPlayer = GetComponent<AudioSource>();

        SetMoney();
        AudioPlayerSet();
        UIInitialize();
        StoreItemsInit();
        StoreInit();

        // A screen opened with CloudToStore set starts a restore by itself instead of the normal
        // fade-in.
        if(CloudToStore == true) {
            StartCoroutine(FromCloud());
        } else
            StartCoroutine(InScene());
    }


    void Update() {
        // Escape works as the back button, under the same Standby gate.
        if (GetKeyDown(KeyCode.Escape) && MyProcess == Process.Standby) {
            OnBackBtn();
        }
    }

    //設定音效
    void AudioPlayerSet() {
        SE_AudioPlayer = GetComponent<AudioSource>();

        // A setting that was never saved reads as 1, so sound is on by default. Only 0 mutes the
        // player.
        if (PlayerPrefs.GetInt("setting_BG", 1) == 0) //未開啟
        {
            BG_AudioPlayer.volume = 0;
        } else {
            BG_AudioPlayer.volume = 1;
        }

        if (PlayerPrefs.GetInt("setting_SE", 1) == 0) //未開啟
        {
            SE_AudioPlayer.volume = 0;
        } else {
            SE_AudioPlayer.volume = 1;
        }
    }

    //設定商品價格
    void SetMoney() {
        // Prices are applied only when both cached values exist. The first cached value goes to
        // Price1, Price2 and Price6 and the second to Price3, Price4 and Price5. The cached values
        // come from StoreItems entries 0 and 3 in ValidateFinish and ValidateFinish_Android.
        if(PlayerPrefs.GetString("ItemPrice1") != string.Empty && PlayerPrefs.GetString("ItemPrice2") != string.Empty) {
            ItemPrice1 = PlayerPrefs.GetString("ItemPrice1");
            ItemPrice2 = PlayerPrefs.GetString("ItemPrice2");
            Price1.text = ItemPrice1;
            Price2.text = ItemPrice1;
            Price3.text = ItemPrice2;
            Price4.text = ItemPrice2;
            Price5.text = ItemPrice2;
            Price6.text = ItemPrice1;
        }
    }

    //主UI初始化
    void UIInitialize() {
        // Example: a 1080x2280 screen gives 2.11, which is above 1.84, so the items are scaled to
        // 0.88 and the buttons are moved. It is also above 1.7, so the scrollbar x is 318. A
        // 768x1024 screen gives 1.33, which gets no scaling and x 420.
        float ratio = (float)Screen.height / (float)Screen.width;
        if (ratio > 1.84f) {
            Items.localScale = new Vector2(0.88f, 0.88f);
            Rec_Restore.localPosition = new Vector2(226, 18);
            Rec_Back.localPosition = new Vector2(-226, 18);
            Rec_Top.localPosition = new Vector2(0, 487);
            Rec_Scroll.localPosition = new Vector2(0, -108);
            Debug.Log("長比例螢幕適配!");
        }

        // This chain does not depend on the check above, and the first threshold matched from the
        // top wins.
        if (ratio > 1.7f)
        {
            ScrollbarTransform.localPosition = new Vector3(318, 520, 0);
        }
        else if(ratio > 1.55f)
        {
            ScrollbarTransform.localPosition = new Vector3(354, 520, 0);
        }
        else if (ratio > 1.4f)
        {
            ScrollbarTransform.localPosition = new Vector3(377, 520, 0);
        }
        else
        {
            ScrollbarTransform.localPosition = new Vector3(420, 520, 0);
        }
    }

    //設定商品
    void StoreItemsInit() {
        // Each item's buy button is routed to OnBuyEvent, and its product ID is recorded in the
        // same order as StoreItems.
        for(int i=0; i<StoreItems.Length; i++) {
            StoreItems[i].OnBuyEvent += OnBuyEvent;
            ProductIDs.Add(StoreItems[i].ProductID);
        }
    }

    //商店初始化
    void StoreInit() {

        switch (platform) {
            case RuntimePlatform.Android:
                GoogleIAB.init(AndroidKey);
                GoogleIAB.enableLogging(false);
                GoogleIAB.setAutoVerifySignatures(true);
                break;
            case RuntimePlatform.IPhonePlayer:
                // An existing IOSManager object is found by name and reused, so returning to this
                // scene does not add a second store manager.
                GameObject MyManager_IOS = GameObject.Find("IOSManager");
                if (!MyManager_IOS) {
                    MyManager_IOS = new GameObject("IOSManager");
                    MyManager_IOS.AddComponent<IOSStoreManager>();
                    MyStore_IOS = MyManager_IOS.GetComponent<IOSStoreManager>();
                } else {
                    MyStore_IOS = MyManager_IOS.GetComponent<IOSStoreManager>();
                }
                break;
        }

        switch (platform) {
            case RuntimePlatform.Android:
                // If billing support has not been reported yet, the query is skipped here and
                // billingSupportedEvent starts it when support arrives.
                if (ProductIDs.Count > 0 && !HavequeryInventory && isbillingSupported) {
                    AndroidStoreInit(ProductIDs);
                }
                break;
            case RuntimePlatform.IPhonePlayer:
                MyStore_IOS._StoreInit(ProductIDs);
                break;
        }
    }

    //取得商品資訊
    UI_StoreItem GetItemObj(string ProductID) {
        // Returns the first item whose ProductID matches, or null when none does.
        UI_StoreItem Item = null;

        foreach (UI_StoreItem item in StoreItems) {
            if (item.ProductID == ProductID) {
                Item = item;
                break;
            }
        }

        return Item;
    }


    //驗證完畢
    void ValidateFinish(List<string> Results) {

        // Walks the store's ProductID and ProductPrice lists together by index. It finds the item
        // with the same ID and shows that entry's price text.
        for (int i = 0; i < MyStore_IOS.ProductID.Count; i++) {
            int j = 0;
            while (j < StoreItems.Length) {
                if (StoreItems[j].ProductID == MyStore_IOS.ProductID[i]) {
                    string ItemPrice = MyStore_IOS.ProductPrice[i];
                    // Example: "$30.00" becomes "$30" and then "NT $30". A text like "$1.99" has
                    // no ".00" and is shown unchanged.
                    ItemPrice = ItemPrice.Replace(".00", string.Empty);
                    if (ItemPrice == "$30") {
                        ItemPrice = "NT $30";
                    }
                    if (ItemPrice == "$60") {
                        ItemPrice = "NT $60";
                    }
                    StoreItems[j].Price.text = ItemPrice;
                    // Only items 0 and 3 feed the two cached prices that SetMoney shows on the
                    // next visit.
                    if (j == 0) {
                        ItemPrice1 = ItemPrice;
                    }

                    if (j == 3) {
                        ItemPrice2 = ItemPrice;
                    }
                    break;
                }
                j++;
            }
        }

        // PlayerPrefs is written only when a price differs from the stored one.
        if(ItemPrice1 != PlayerPrefs.GetString("ItemPrice1")) {
            PlayerPrefs.SetString("ItemPrice1", ItemPrice1);
        }

        if (ItemPrice2 != PlayerPrefs.GetString("ItemPrice2")) {
            PlayerPrefs.SetString("ItemPrice2", ItemPrice2);
        }
    }

    //取消購買
    void CancelBuy(string ProductID) {
        // The ProductID argument is not read. Android also routes its failure paths here with an
        // error text, which resets the gate and hides the waiting block.
        MyProcess = Process.Standby;
        WaitingBlock.SetActive(false);
    }

    //購買成功的處理
    void AchieveProduct(string ProductID) {
        // Plays the buy sound, lets the item apply the purchase, hides the parent object of its
        // price text, then reopens the gate and hides the waiting block.
        UI_StoreItem Item = GetItemObj(ProductID);
        SE_AudioPlayer.PlayOneShot(SE_Buy);
        Item.BuyItem();
        Item.Price.transform.parent.gameObject.SetActive(false);
        MyProcess = Process.Standby;
        WaitingBlock.SetActive(false);
    }


    void AndroidStoreInit(List<string> productIds) {
        string[] Skus = new string[productIds.Count];
        for (int i = 0; i < productIds.Count; i++) {
            Skus[i] = productIds[i];
        }
        // The flag is set before the query, so a later billingSupportedEvent or StoreInit does not
        // query again.
        HavequeryInventory = true;
        GoogleIAB.queryInventory(Skus);
    }

    void billingSupportedEvent() {
        isbillingSupported = true;
        // Same condition as in StoreInit, now that support is known.
        if (ProductIDs.Count > 0 && !HavequeryInventory && isbillingSupported) {
            AndroidStoreInit(ProductIDs);
        }
        Debug.Log("billingSupportedEvent");

    }
    void billingNotSupportedEvent(string error) {
        isbillingSupported = false;
        Debug.Log("billingNotSupportedEvent: " + error);
    }

    void ValidateFinish_Android(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
        // The purchase list is kept for restores and for the response-7 path in
        // purchaseFailedEvent. Prices are formatted and cached exactly as in ValidateFinish.
        GooglePurchases = purchases;
        for (int i = 0; i < skus.Count; i++) {
            int j = 0;
            while (j < StoreItems.Length) {
                if (StoreItems[j].ProductID == skus[i].productId) {
                    string ItemPrice = skus[i].price;
                    ItemPrice = ItemPrice.Replace(".00", string.Empty);
                    if (ItemPrice == "$30") {
                        ItemPrice = "NT $30";
                    }
                    if (ItemPrice == "$60") {
                        ItemPrice = "NT $60";
                    }
                    StoreItems[j].Price.text = ItemPrice;
                    if (j == 0) {
                        ItemPrice1 = ItemPrice;
                    }

                    if (j == 3) {
                        ItemPrice2 = ItemPrice;
                    }
                    break;
                }
                j++;
            }
        }

        if (ItemPrice1 != PlayerPrefs.GetString("ItemPrice1")) {
            PlayerPrefs.SetString("ItemPrice1", ItemPrice1);
        }

        if (ItemPrice2 != PlayerPrefs.GetString("ItemPrice2")) {
            PlayerPrefs.SetString("ItemPrice2", ItemPrice2);
        }
    }
    void ValidateFailed_Android(string error) {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }

    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature) {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }

    void purchaseSucceededEvent(GooglePurchase purchase) {
        UI_StoreItem Item = GetItemObj(purchase.productId);
        // Items marked Consuming are consumed first, and the unlock waits for
        // consumePurchaseSucceededEvent. For other items, Purchased unlocks at once, while
        // Canceled and Refunded are consumed, which ends in CancelBuy through the consume
        // callback.
        if (Item.Consuming) {
            GoogleIAB.consumeProduct(purchase.productId);
        } else {
            switch (purchase.purchaseState) {
                case GooglePurchase.GooglePurchaseState.Purchased:
                    AchieveProduct(purchase.productId);
                    break;
                case GooglePurchase.GooglePurchaseState.Canceled:
                    GoogleIAB.consumeProduct(purchase.productId);
                    break;
                case GooglePurchase.GooglePurchaseState.Refunded:
                    GoogleIAB.consumeProduct(purchase.productId);
                    break;
            }
        }
        Debug.Log("purchaseSucceeded: " + purchase);
        ProductingID = string.Empty;
        WaitingBlock.SetActive(false);
    }

    void purchaseFailedEvent(string error, int response) {
        Debug.Log("purchaseFailed: " + error + ", response: " + response);
        // For response 7 the pending product is looked up in the cached inventory. A Purchased
        // entry is unlocked, any other entry is consumed, and no entry at all cancels the
        // purchase.
        if (response == 7) {
            bool haveProduct = false;
            for (int i = 0; i < GooglePurchases.Count; i++) {
                if (ProductingID == GooglePurchases[i].productId) {
                    haveProduct = true;
                    if (GooglePurchases[i].purchaseState == GooglePurchase.GooglePurchaseState.Purchased) {
                        AchieveProduct(ProductingID);
                    } else {
                        ProductingID = string.Empty;
                        GoogleIAB.consumeProduct(GooglePurchases[i].productId);
                    }
                    break;
                }
            }
            if (!haveProduct) {
                ProductingID = string.Empty;
                CancelBuy(error);
            }
        } else {
            ProductingID = string.Empty;
            CancelBuy(error);
        }
        WaitingBlock.SetActive(false);
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase) {
        // During a restore each result moves the chain on: Purchased unlocks and continues,
        // Canceled and Refunded skip to the next entry. Outside a restore, Purchased unlocks and
        // the other states cancel.
        switch (purchase.purchaseState) {
            case GooglePurchase.GooglePurchaseState.Purchased:
                if (Restoring) {
                    AndroidRestore_AchieveProduct(purchase.productId);
                } else {
                    AchieveProduct(purchase.productId);
                }
                break;
            case GooglePurchase.GooglePurchaseState.Canceled:
                if (Restoring) {
                    AndroidUseRestore();
                } else {
                    CancelBuy(purchase.purchaseState.ToString());
                }
                break;
            case GooglePurchase.GooglePurchaseState.Refunded:
                if (Restoring) {
                    AndroidUseRestore();
                } else {
                    CancelBuy(purchase.purchaseState.ToString());
                }
                break;
        }
        Debug.Log("consumePurchaseSucceeded: " + purchase);
        WaitingBlock.SetActive(false);
    }

    void consumePurchaseFailedEvent(string error) {
        // In a restore a failed consume only skips to the next cached purchase, so one failure
        // does not stop the walk.
        if (Restoring) {
            AndroidUseRestore();
        } else {
            Debug.Log("consumePurchaseFailed: " + error);
            CancelBuy(error);
        }
        WaitingBlock.SetActive(false);
    }

    //Android重複詢問
    void AndroidRestoreCheck() {
        // With no cached purchases the restore finishes at once through RestoreOK.
        if (GooglePurchases != null) {
            if (GooglePurchases.Count > 0) {
                Restoring = true;
                AndroidUseRestore();
            } else {
                Restoring = false;
                RestoreOK("Purchases:0");
            }
        } else {
            Restoring = false;
            RestoreOK("Purchases:0");
        }
    }

    void AndroidUseRestore() {
        // Takes one entry off the front per call and continues through callbacks. Example with [A
        // Consuming, B non-Consuming Purchased]: A is consumed, the callback calls
        // AndroidRestore_AchieveProduct(A), which calls back here. B is unlocked the same way, the
        // empty list then ends the chain, and RestoreOK runs.
        if (GooglePurchases.Count > 0) {
            string productId = GooglePurchases[0].productId;
            GooglePurchase.GooglePurchaseState purchaseState = GooglePurchases[0].purchaseState;
            GooglePurchases.RemoveAt(0);
            UI_StoreItem Item = GetItemObj(productId);
            if (Item.Consuming) {
                GoogleIAB.consumeProduct(productId);
            } else {
                switch (purchaseState) {
                    case GooglePurchase.GooglePurchaseState.Purchased:
                        AndroidRestore_AchieveProduct(productId);
                        break;
                    case GooglePurchase.GooglePurchaseState.Canceled:
                        GoogleIAB.consumeProduct(productId);
                        break;
                    case GooglePurchase.GooglePurchaseState.Refunded:
                        GoogleIAB.consumeProduct(productId);
                        break;
                }
            }
        } else {
            Restoring = false;
            RestoreOK(string.Empty);
        }
    }

    void AndroidRestore_AchieveProduct(string ProductID) {
        AchieveProduct(ProductID);
        // On Android the unlock continues the restore chain. Other platforms simply reopen the
        // gate.
        switch (Application.platform) {
            default:
                MyProcess = Process.Standby;
                break;

            case RuntimePlatform.Android:
                MyProcess = Process.Purchase;
                AndroidUseRestore();
                break;
        }
    }

    void RestoreCancel(string Message) {
        WaitingBlock.SetActive(false);
        MyProcess = Process.Standby;
    }

    void RestoreOK(string Message) {
        // A screen opened for the cloud restore clears the flag and leaves to the "Empty" scene.
        // Otherwise the screen is unblocked.
        if (CloudToStore) {
            CloudToStore = false;
            SceneManager.LoadScene("Empty");
        } else {
            WaitingBlock.SetActive(false);
            MyProcess = Process.Standby;
        }
    }

    //點擊LWK廣告
    public void TapLWK() {
        // Opens the store page for the current platform, and the Android page for any other
        // platform. The gate goes to wait and back to Standby within this one call.
        if (MyProcess == Process.Standby) {
            MyProcess = Process.wait;

            switch (Application.platform) {
                case RuntimePlatform.IPhonePlayer:
                    Application.OpenURL("https://itunes.apple.com/app/id1370353101");
                    break;
                case RuntimePlatform.Android:
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.chaos.lwk");
                    break;
                default:
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.chaos.lwk");
                    break;
            }

            MyProcess = Process.Standby;
        }
    }

    void OnBuyEvent(UI_StoreItem Item) {
        if (MyProcess == Process.Standby) {
            MyProcess = Process.wait;
            WaitingBlock.SetActive(true);
            // The 10-second timeout is stopped and started by name, so a new request restarts the
            // count and does not run two timeouts at once.
            StopCoroutine("waitLimitSecond");
            StartCoroutine("waitLimitSecond");

            SE_AudioPlayer.PlayOneShot(SE_OK);
            MyProcess = Process.Standby;

            switch (Application.platform) {
                case RuntimePlatform.Android:
                    // ProductingID is set before the request so the failure and response-7 paths
                    // know which product was asked for. On other platforms nothing is sent, and
                    // the waiting block stays until the timeout hides it.
                    MyProcess = Process.Purchase;
                    ProductingID = Item.ProductID;
                    GoogleIAB.purchaseProduct(Item.ProductID);
                    break;
                case RuntimePlatform.IPhonePlayer:
                    MyProcess = Process.Purchase;
                    ProductingID = Item.ProductID;
                    MyStore_IOS._PaymentRequest(Item.ProductID);
                    break;
            }

        }
    }

    public void OnBackBtn() {
        if (MyProcess == Process.Standby) {
            SE_AudioPlayer.PlayOneShot(SE_Back);
            StartCoroutine(ExitSceneToBack());
        }
    }

    public void OnRestoreBtn() {
        // The waiting block appears at once, and Restore runs one second later through Block.
        StartCoroutine(Block());
    }

    void Restore() {
        // Android restores from the cached inventory without a new store request, while iOS asks
        // the store manager to restore.
        if (MyProcess == Process.Standby) {
            MyProcess = Process.wait;
            WaitingBlock.SetActive(true);
            StopCoroutine("waitLimitSecond");
            StartCoroutine("waitLimitSecond");
            Debug.Log("B");
            switch (Application.platform) {
                case RuntimePlatform.Android:
                    WaitingBlock.SetActive(true);
                    MyProcess = Process.Purchase;
                    AndroidRestoreCheck();
                    break;
                case RuntimePlatform.IPhonePlayer:
                    WaitingBlock.SetActive(true);
                    MyProcess = Process.Purchase;
                    MyStore_IOS._Restore();
                    break;
                default:
                    WaitingBlock.SetActive(true);
                    MyProcess = Process.Standby;
                    break;
            }
            MyProcess = Process.Standby;
        }
    }

    IEnumerator Block() {
        WaitingBlock.SetActive(true);
        Debug.Log("A");
        yield return new WaitForSeconds(1f);
        Restore();
    }

    IEnumerator InScene() {
        // Fades the camera in over 0.4 seconds, then opens the gate for input.
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1.0f, 0.4f);
        yield return new WaitForSeconds(0.4f);
        MyProcess = Process.Standby;
    }

    IEnumerator FromCloud() {
        WaitingBlock.SetActive(true);
        // The gate is opened before OnRestoreBtn, so the Standby check in Restore passes.
        MyProcess = Process.Standby;
        yield return new WaitForSeconds(1.0f);
        OnRestoreBtn();
    }

    IEnumerator ExitSceneToBack() {
        // Closing the gate stops a second back press from starting another exit. The picture and
        // the music then fade out over 0.2 seconds before the scene load.
        MyProcess = Process.wait;
        iTween.CameraFadeTo(1f, 0.2f);
        iTween.AudioTo(BG_AudioPlayer.gameObject, 0f, 1f, 0.2f);
        yield return new WaitForSeconds(0.2f);

        // Returns to the custom-word scene when the store was opened from there, otherwise to the
        // menu.
        if (ifWordSceneToStore) {
            SceneManager.LoadScene("Scene_CustomWord");
        } else {
            SceneManager.LoadScene("Scene_Menu");
        }
    }

    IEnumerator waitLimitSecond() {
        yield return new WaitForSeconds(10f);

        // After 10 seconds a cloud-launched screen gives up and leaves to "Empty". A normal screen
        // only hides the waiting block.
        if (CloudToStore == true) {
            StopCoroutine("waitLimitSecond");
            CloudToStore = false;
            SceneManager.LoadScene("Empty");
        } else {
            WaitingBlock.SetActive(false);
            StopCoroutine("waitLimitSecond");
        }
    }
}
