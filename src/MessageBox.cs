using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup message box shared by the scenes: a box the player closes, a toast that closes itself,
/// a box that stays until CloseBox, and a coin reward box.
/// </summary>
public class MessageBox : MonoBehaviour
{
	public GameObject Box;
	public Text MessageText;
	public GameObject CloseButton;
	public GameObject RewardIcon;

	public void ShowBox(string message)
	{
		Open(message, true, false);
	}

	public void ShowBox_AutoClose(string message, float seconds = 1f)
	{
		Open(message, false, false);
		StartCoroutine(AutoClose(seconds));
	}

	public void ShowBox_NotClose(string message)
	{
		Open(message, false, false);
	}

	public void ShowRewardBox(string message)
	{
		Open(message, true, true);
	}

	/// <summary>
	/// The close button's handler; scenes also call it to take down a box that stays.
	/// </summary>
	public void CloseBox()
	{
		StopAllCoroutines();
		Box.SetActive(false);
		MessageText.gameObject.SetActive(false);
	}

	void Open(string message, bool closable, bool reward)
	{
		StopAllCoroutines();
		MessageText.text = message;
		MessageText.gameObject.SetActive(true);
		CloseButton.SetActive(closable);
		RewardIcon.SetActive(reward);
		Box.SetActive(true);
	}

	IEnumerator AutoClose(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		CloseBox();
	}
}
