/*
 * Represents one store entry selected by index. On Awake it maps the index to a product ID and
 * sets the title text for the current language. It then reads the saved purchase flag and hides
 * the buy controls if the item is already owned. OnBuyBtn forwards taps to OnBuyEvent only while
 * the item is not sold out. BuyItem writes the same PlayerPrefs flag that SoldOutCheck reads and
 * switches the entry to its sold-out look.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_StoreItem : MonoBehaviour {

	public enum ItemtStatus {Normal, Unverified}

	public ItemtStatus MyItemtStatus = ItemtStatus.Unverified; 
	public int index;
	/// <summary>
	/// KeySet sets this to false for each of indices 0 to 5.
	/// </summary>
	public bool Consuming;
	public string ProductID;
    public bool SoldOut;
	public Image UI_Buy;
	public GameObject SoldOutImage;

    public Text Title, Price;

	public delegate void OnBtnEvent(UI_StoreItem StoreItemObj);
	public OnBtnEvent OnBuyEvent;

    private void Awake()
    {
        // All three steps branch on index, so an index outside 0 to 5 leaves the product ID, title
        // and sold-out state untouched.
        KeySet();
        LanguageSet();
        SoldOutCheck();
    }

    private void KeySet()
    {
        switch (index)
        {
            case 0:
                ProductID = "com.example.engapp.buygept3";
                Consuming = false;
                break;
            case 1:
                ProductID = "com.example.engapp.buygept4";
                Consuming = false;
                break;
            case 2:
                ProductID = "com.example.engapp.buytoeic";
                Consuming = false;
                break;
			case 3:
				ProductID = "com.example.engapp.buytoefl";
				Consuming = false;
				break;
            case 4: //移除廣告
                ProductID = "com.example.engapp.buyremoveads";
                Consuming = false;
                break;
			case 5: //標記字庫空間 UP
				ProductID = "com.example.engapp.buyspace";
				Consuming = false;
                break;
        }
    }

    private void LanguageSet()
    {
        // Only the exact string "CN" selects the first set of titles; any other language value
        // falls through to the second set.
        if (GameData.UserLanguage == "CN")
        {
            switch (index)
            {
                case 0:
                    Title.text = "开启六級常考單詞① ";
                    break;
                case 1:
                    Title.text = "开启六级常考单词②";
                    break;
                case 2:
                    Title.text = "开启托业常考单词";
                    break;
				case 3:
					Title.text = "开启托福常考单词";
					break;
                case 4:
                    Title.text = "移除非奖励式广告";
                    break;
				case 5:
					Title.text = "标记词库每本单词本空间扩充至200";
					break;
            }
        }
        else
        {
            switch (index)
            {
                case 0:
                    Title.text = "開啟全民英檢中高級課程";
                    break;
                case 1:
                    Title.text = "開啟全民英檢高級課程";
                    break;
                case 2:
                    Title.text = "開啟TOEIC常考單字課程";
                    break;
				case 3:
					Title.text = "開啟TOEFL常考單字課程";
					break;
				case 4:
                    Title.text = "移除非獎勵式廣告";
                    break;
				case 5:
					Title.text = "標記字庫每本單字本空間擴充至200";
					break;
            }
        }
    }

    public void OnBuyBtn()
	{
		// Taps on a sold-out item are ignored, even when a handler is subscribed.
		if(OnBuyEvent != null && !SoldOut){
			OnBuyEvent(this);
		}
	}

    /// <summary>
    /// Each index reads its own PlayerPrefs flag, where 1 means bought. The check only ever sets
    /// SoldOut to true and never clears it, and the resulting state is also returned to the caller.
    /// </summary>
    public bool SoldOutCheck()
    {
        switch (index)
        {
            case 0:
                if (PlayerPrefs.GetInt("buyGEPT3", 0) == 1)
                {
                    SoldOut = true;
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("buyGEPT4", 0) == 1)
                {
                    SoldOut = true;
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("buyTOEIC", 0) == 1)
                {
                    SoldOut = true;
                }
                break;
			case 3:
				if (PlayerPrefs.GetInt("buyTOEFL", 0) == 1)
				{
					SoldOut = true;
				}
				break;
            case 4:
                if (PlayerPrefs.GetInt("RemoveADS", 0) == 1)
                {
                    SoldOut = true;
                }
                break;
			case 5:
				if (PlayerPrefs.GetInt("buySPACE", 0) == 1)
				{
					SoldOut = true;
				}
				break;
        }

        if (SoldOut)
        {
            SoldOutImage.SetActive(true);
            UI_Buy.GetComponent<Button>().interactable = false;
            UI_Buy.gameObject.SetActive(false);
            // Hides the Price text's parent object, so the price and its container disappear
            // together.
            Price.transform.parent.gameObject.SetActive(false);
        }
        return SoldOut;
    }

    /// <summary>
    /// Persists the flag for this index under the key SoldOutCheck reads, so the item shows as sold
    /// out again on the next Awake.
    /// </summary>
    public void BuyItem()
    {
        switch (index)
        {
            case 0:
                PlayerPrefs.SetInt("buyGEPT3", 1);
                break;
            case 1:
                PlayerPrefs.SetInt("buyGEPT4", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("buyTOEIC", 1);
                break;
			case 3:
				PlayerPrefs.SetInt("buyTOEFL", 1);
				break;
            case 4:
                PlayerPrefs.SetInt("RemoveADS", 1);
                break;
			case 5:
				PlayerPrefs.SetInt("buySPACE", 1);
				// Also raises the in-memory word limit at once, besides storing the flag.
				GameData.WordMaxCount = 200;
				break;
        }
        // Writes PlayerPrefs to disk now rather than waiting for the application to quit.
        PlayerPrefs.Save();
        SoldOut = true;
        SoldOutImage.SetActive(true);
        UI_Buy.gameObject.SetActive(false);
        UI_Buy.GetComponent<Button>().interactable = false;
    }


}
