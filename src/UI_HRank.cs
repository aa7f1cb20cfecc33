/*
 * Holds the name and score text of one ranking row.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_HRank : MonoBehaviour
{
	public Text HRName;
	public Text HRScore;
}
