/*
 * Fills the stage-start banner from GameData when the object starts: the chapter name in the
 * user's language, the mode icon, and the stage number or page range.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_GameStartShow : MonoBehaviour
{
	public Text ChapName;
	public Image ModeIcon;
	public Text StageNumber;

	// Use this for initialization
	private void Start ()
	{
		SetName();
		SetIcon();
		SetStageNum();
	}

	private void	SetName()
	{
		if(GameData.UserLanguage == "CN")
		{
			// Chapter 9 takes its name from the mission name list at Stage-1, so Stage counts from
			// 1 there; chapters with no case leave the text unchanged.
			switch(GameData.Chapter)
			{
				case 0:
					ChapName.text = "常用短语";
					break;

				case 1:
					ChapName.text = "四级常考单词①";
					break;

				case 2:
					ChapName.text = "四级常考单词②";
					break;

				case 3:
					ChapName.text = "六级常考单词①";
					break;

				case 4:
					ChapName.text = "六级常考单词②";
					break;

				case 5:
					ChapName.text = "托业常考单词";
					break;

				case 6:
					ChapName.text = "托福常考单词";
					break;

				case -1:
					ChapName.text = "雅思常考单词";
					break;

				case 7:
					ChapName.text = "词库挑战";
					break;

                case 9:
                    ChapName.text = Main_Mission.MissionNameCN[GameData.Stage-1];
                    break;

                case 10:
                    ChapName.text = "自建词库挑战";
                    break;
			}
		}
		else
		{
			switch(GameData.Chapter)
			{
				case 0:
					ChapName.text = "迪克生片語";
					break;
				
				case 1:
					ChapName.text = "全民英檢初級";
					break;
				
				case 2:
					ChapName.text = "全民英檢中級";
					break;
				
				case 3:
					ChapName.text = "全民英檢中高級";
					break;
				
				case 4:
					ChapName.text = "全民英檢高級";
					break;
				
				case 5:
					ChapName.text = "多益常考單字";
					break;
				
				case 6:
					ChapName.text = "托福常考單字";
					break;
				
				case -1:
					ChapName.text = "雅思常考單字";
					break;
				
				case 7:
					ChapName.text = "字庫挑戰";
					break;

                case 9:
                    ChapName.text = Main_Mission.MissionNameTW[GameData.Stage-1];
                    break;

                case 10:
                    ChapName.text = "自建字庫挑戰";
                    break;
			}
		}
	}

	private void	SetIcon()
	{
		// Game mode 4 uses the Btn_Mode3 image, and any mode without a case keeps the sprite
		// already set.
		switch(GameData.GameMode)
		{
			case 1:
				ModeIcon.sprite = Resources.Load<Sprite>("LoadImage/Btn_Mode1");
				break;

			case 2:
				ModeIcon.sprite = Resources.Load<Sprite>("LoadImage/Btn_Mode2");
				break;

			case 4:
				ModeIcon.sprite = Resources.Load<Sprite>("LoadImage/Btn_Mode3");
				break;
		}
	}

	private void	SetStageNum()
	{
		if(GameData.IsPageGame)
		{
			// Each page covers 20 stages, so Page 3 shows 41-60; a page outside 1 to 5 leaves the
			// text unchanged.
			switch(GameData.Page)
			{
				case 1:
					StageNumber.text = "1-20";
					break;

				case 2:
					StageNumber.text = "21-40";
					break;

				case 3:
					StageNumber.text = "41-60";
					break;

				case 4:
					StageNumber.text = "61-80";
					break;

				case 5:
					StageNumber.text = "81-100";
					break;
			}
		}
		else
		{
			// Chapters up to 6, including -1, show the single stage number; chapters 7 and above
			// show dashes.
			if(GameData.Chapter <= 6)
			{
				StageNumber.text = "" + GameData.Stage;
			}
			else
			{
				StageNumber.text = "---";
			}
		}
	}
}
