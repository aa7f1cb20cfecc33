/*
 * Immediately loads the menu scene as soon as this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Main_Empty : MonoBehaviour {
	void Start () {
		SceneManager.LoadScene("Scene_Menu");
	}
}
