/*
 * Shows one stage button. UpdateData picks a background by game mode and chapter, sets a star
 * sprite from saved progress and enables the button. ResetBut sets fixed sprites and disables it,
 * and OnBtn hands the button to OnStageBtn.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_StageBtn : MonoBehaviour {
	
	public int stage;
	public UINumber StageNumber;
	public Image BG;
	public Image StageStar;
	public Sprite[] BGSprite;
	public Sprite[] StarSprite;

	public Button SButton;

	public delegate void OnBtnEvent(UI_StageBtn StBtn);
	public OnBtnEvent OnStageBtn;


	public void UpdateData(int userChapter, int userStage)
	{

		// Mode 2 backgrounds start at index 8 and mode 4 at 19, so chapter 3 in mode 2 uses
		// BGSprite[11]; other modes keep the current sprite.
		switch(GameData.GameMode){
			case 1: BG.sprite = BGSprite[userChapter];      break;
			case 2: BG.sprite = BGSprite[userChapter + 8];  break;
			case 4: BG.sprite = BGSprite[userChapter + 19];  break;
		}

		SButton.interactable = true;
		if(GameData.GameMode == 1){
			StageStar.sprite = StarSprite[PlayerPrefs.GetInt("Star_Ch" + userChapter +"_St" + userStage, 0)];
		}
		else if(GameData.GameMode == 2){
			StageStar.sprite = StarSprite[PlayerPrefs.GetInt("Star_Mode2Ch" + userChapter + "_St" + userStage, 0)];
		}
		else{
			StageStar.sprite = StarSprite[PlayerPrefs.GetInt("Star_Mode4Ch" + userChapter + "_St" + userStage, 0)];
		}
	}

	public void ResetBut()
	{
		switch(GameData.GameMode){
			case 1: BG.sprite = BGSprite[7];      break;
			case 2: BG.sprite = BGSprite[15]; break;
			case 4: BG.sprite = BGSprite[16];  break;
        }
		

		SButton.interactable = false;
		StageStar.sprite = StarSprite[0];
	}

	public void OnBtn()
	{
		if(OnStageBtn != null){
			OnStageBtn(this);
		}
	}

}
