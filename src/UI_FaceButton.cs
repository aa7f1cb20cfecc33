/*
 * Forwards a tap to the OnFaceBtn handler and passes this button so the handler can read
 * ButtonNum; when no handler is assigned, nothing happens.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_FaceButton : MonoBehaviour
{
	public Image BG;
	public int ButtonNum;
	public GameObject Price; //知道這個圖片不用打開
	public delegate void	OnBtnEvent(UI_FaceButton FaceBtn);
	public	OnBtnEvent		OnFaceBtn;

	public void	OnBtn()
	{
		if(OnFaceBtn != null)
		{
			OnFaceBtn(this);
		}
	}
}
