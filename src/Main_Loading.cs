/*
 * Shows a short animated loading label, then after 0.7 seconds opens the game scene chosen by
 * GameData.GameMode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main_Loading : MonoBehaviour 
{
public Text LoadingText;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine("textAnimation");
		StartCoroutine(WaitToGame());
	}

	/// <summary>
	/// Modes 1–4 open Scene_Game01–04; any other value opens Scene_Game01. The coroutine was
	/// started by name, so it can be stopped by name.
	/// </summary>
	IEnumerator WaitToGame()
	{
		yield return new WaitForSeconds(0.7f);
		StopCoroutine("textAnimation");

		switch (GameData.GameMode)
		{
			case 1:
				SceneManager.LoadScene("Scene_Game01");
			break;
			case 2:
				SceneManager.LoadScene("Scene_Game02");
			break;
			case 3:
				SceneManager.LoadScene("Scene_Game03");
			break;
			case 4:
				SceneManager.LoadScene("Scene_Game04");
			break;
			default:
				SceneManager.LoadScene("Scene_Game01");
			break;
		}
	}

	/// <summary>
	/// Adds one dot every 0.2 seconds.
	/// </summary>
	IEnumerator textAnimation()
	{
		yield return new WaitForSeconds(0.2f);
		LoadingText.text = "Loading.";

		yield return new WaitForSeconds(0.2f);
		LoadingText.text = "Loading..";

		yield return new WaitForSeconds(0.2f);
		LoadingText.text = "Loading...";
	}
}
