/*
 * Keeps a text label and an index, and OnBtn passes this button to the subscribed OnStageBtn
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_SpellButton : MonoBehaviour {

	public Text Alphabet;
	public int index;
	public delegate void OnBtnEvent(UI_SpellButton StBtn);
	public OnBtnEvent OnStageBtn;
	


	public void LoadData(int userChapter, int userStage)
	{
		
	}

	public void OnBtn()
	{
		if(OnStageBtn != null){
			OnStageBtn(this);
		}
	}

}
