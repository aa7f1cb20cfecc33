using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the leaderboard: rank, avatar, name and score.
/// </summary>
public class UI_RankBarItem : MonoBehaviour
{
	public Image BG;
	public Text RankNum;
	public Image playerFace;
	public Text playerName;
	public Text playerScore;
}
