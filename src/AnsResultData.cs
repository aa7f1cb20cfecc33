/*
 * Static answer-tracking state for one round: correctness flags per question and per page, a
 * correct-answer count, the last answer's score and a running total.
 */
using UnityEngine;

public class AnsResultData
{
    public static bool[] AnsCorrect = new bool[10];//儲存答案是否正確，固定10題
    public static bool[] PageAnsCorrect = new bool[30];//儲存本頁的答案是否正確(12個是正確的可+頁面分數)，固定30頁(打空間可以到30頁)

    public static int CorrectCount=0;//儲存答對幾題

    public static int score=0;//累積分數
    public static int AnsScore = 0;//這次遊戲的分數
    public static void ResetData()
    {
        for (int i = 0; i < AnsCorrect.Length; i++)
            AnsCorrect[i] = false;

        for (int i = 0; i < PageAnsCorrect.Length; i++)
            PageAnsCorrect[i] = false;

        score = 0;
        CorrectCount = 0;
    }

    /// <summary>
    /// Maps remaining time to a tier from 0 to 3 and adds AnsScore to score for tiers above 0. For
    /// example, 6 gives tier 2 and (int)(60+20)=80, and 2 gives tier 1 and 51.
    /// </summary>
    public static int AnswerCheck(float AnswerTime)
    {
        int temp = 0;
        if (AnswerTime >= 7.5f)
        {
            temp = 3;
            AnsScore = 100;
            score += AnsScore;
        }
        else if (AnswerTime >= 5f)
        {
            temp = 2;
            AnsScore = (int)(AnswerTime*10 + 20);
            score += AnsScore;
        }
        else if (AnswerTime > 0)
        {
            temp = 1;
            AnsScore = (int)(AnswerTime * 3 + 45);
            score += AnsScore;
        }
        else
        {
            AnsScore = 0;
            temp = 0;
        }
        return temp;
    }
}
