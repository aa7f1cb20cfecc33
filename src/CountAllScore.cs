/*
 * Rebuilds star totals from PlayerPrefs and caches them in static fields. Each per-chapter method
 * zeroes its own field and then adds up the values stored under a key prefix for that mode and
 * chapter. The per-mode methods call all seven chapter methods and then add the chapter fields
 * into one mode total. UpdateChangeScore refreshes only the chapter in GameData.Chapter for the
 * mode in GameData.GameMode. Page-mode and mission totals are kept separately, and callers add the
 * mode totals together themselves.
 */
using UnityEngine;

public class CountAllScore : MonoBehaviour
{
    /// <summary>
    /// Mode 1 star totals per chapter, each filled by the matching CountChapN and added up into
    /// AllGetStar.
    /// </summary>
    public static int AllStarChap0_M1;
    public static int AllStarChap1_M1;
    public static int AllStarChap2_M1;
    public static int AllStarChap3_M1;
    public static int AllStarChap4_M1;
    public static int AllStarChap5_M1;
    public static int AllStarChap6_M1;

    /// <summary>
    /// Mode 2 star totals per chapter, read from keys with the "Star_Mode2Ch" prefix and added up
    /// into AllGetStarMode2.
    /// </summary>
    public static int AllStarChap0_M2;
    public static int AllStarChap1_M2;
    public static int AllStarChap2_M2;
    public static int AllStarChap3_M2;
    public static int AllStarChap4_M2;
    public static int AllStarChap5_M2;
    public static int AllStarChap6_M2;

    /// <summary>
    /// Mode 3 star totals per chapter. They are read from keys with the "Star_Mode4Ch" prefix and
    /// refreshed by UpdateChangeScore when GameData.GameMode is 4.
    /// </summary>
    public static int AllStarChap0_M3;
    public static int AllStarChap1_M3;
    public static int AllStarChap2_M3;
    public static int AllStarChap3_M3;
    public static int AllStarChap4_M3;
    public static int AllStarChap5_M3;
    public static int AllStarChap6_M3;
    //逐頁模式
    public static int AllStarPageChap0;
    /// <summary>
    /// Page-mode totals per chapter (AllStarPageChap0 included). Each one adds up pages from three
    /// key families, Mode1, Mode2 and Mode4, and feeds AllStarPageGame.
    /// </summary>
    public static int AllStarPageChap1;
    public static int AllStarPageChap2;
    public static int AllStarPageChap3;
    public static int AllStarPageChap4;
    public static int AllStarPageChap5;
    public static int AllStarPageChap6;

    /// <summary>
    /// Sums of the seven chapter fields for each mode. They are only valid after the chapter fields
    /// have been refreshed.
    /// </summary>
    public static int AllGetStar;
    public static int AllGetStarMode2;
    public static int AllGetStarMode3;

    public static int AllGetStarMission;//限時任務所得到的星星

    public static int AllStarPageGame;

    /// <summary>
    /// Scratch value shared by every stage-counting loop. It only holds the latest read and carries
    /// no meaning between calls.
    /// </summary>
    private static int TempStar;//單一星數

    /// <summary>
    /// Refreshes each chapter first, so the sum below reads current values rather than values left
    /// from an earlier call.
    /// </summary>
    public static void CountAllMode1()
    {
        CountChap0();
        CountChap1();
        CountChap2();
        CountChap3();
        CountChap4();
        CountChap5();
        CountChap6();

        AllGetStar = AllStarChap0_M1 + AllStarChap1_M1 + AllStarChap2_M1 + AllStarChap3_M1 + AllStarChap4_M1 + AllStarChap5_M1 + AllStarChap6_M1;
    }

    public static void CountAllMode2()
    {
        CountMode2Chap0();
        CountMode2Chap1();
        CountMode2Chap2();
        CountMode2Chap3();
        CountMode2Chap4();
        CountMode2Chap5();
        CountMode2Chap6();

        AllGetStarMode2 = AllStarChap0_M2 + AllStarChap1_M2 + AllStarChap2_M2 + AllStarChap3_M2 + AllStarChap4_M2 + AllStarChap5_M2 + AllStarChap6_M2;
    }

    /// <summary>
    /// Same pattern as the other two modes, but its chapter methods read the "Star_Mode4Ch" keys.
    /// </summary>
    public static void CountAllMode3()
    {
        CountMode3Chap0();
        CountMode3Chap1();
        CountMode3Chap2();
        CountMode3Chap3();
        CountMode3Chap4();
        CountMode3Chap5();
        CountMode3Chap6();

        AllGetStarMode3 = AllStarChap0_M3 + AllStarChap1_M3 + AllStarChap2_M3 + AllStarChap3_M3 + AllStarChap4_M3 + AllStarChap5_M3 + AllStarChap6_M3;
    }

    /// <summary>
    /// Recomputes the seven chapter page totals and then adds them up. The chapter methods must run
    /// before the sum for it to reflect stored data.
    /// </summary>
    public static void CountAllStarPageGame()
    {
        CountPageChap0();
        CountPageChap1();
        CountPageChap2();
        CountPageChap3();
        CountPageChap4();
        CountPageChap5();
        CountPageChap6();
        AllStarPageGame = AllStarPageChap0 + AllStarPageChap1 + AllStarPageChap2 + AllStarPageChap3 + AllStarPageChap4 + AllStarPageChap5 + AllStarPageChap6;
        Debug.Log("AllStarPageGame=" + AllStarPageGame);
    }

    /// <summary>
    /// Chapter 0 counts pages 1 to 3 for each of three modes, 9 keys in all. A missing key reads as
    /// 0. Unlike the stage loops, there is no early stop, so a page without stars does not hide the
    /// pages after it.
    /// </summary>
    public static void CountPageChap0()
    {
        AllStarPageChap0 = 0;
        for (int i = 1; i <= 3; i++)
            AllStarPageChap0 += PlayerPrefs.GetInt("Star_Mode1_Chap0_Page"+i, 0);
        for (int i = 1; i <= 3; i++)
            AllStarPageChap0 += PlayerPrefs.GetInt("Star_Mode2_Chap0_Page"+i, 0);
        for (int i = 1; i <= 3; i++)
            AllStarPageChap0 += PlayerPrefs.GetInt("Star_Mode4_Chap0_Page"+i, 0);
    }
    /// <summary>
    /// Chapters 1 to 6 count pages 1 to 5 per mode, which is 15 keys per chapter.
    /// </summary>
    public static void CountPageChap1()
    {
        AllStarPageChap1 = 0;
        for (int i = 1; i <= 5; i++)
            AllStarPageChap1 += PlayerPrefs.GetInt("Star_Mode1_Chap1_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap1 += PlayerPrefs.GetInt("Star_Mode2_Chap1_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap1 += PlayerPrefs.GetInt("Star_Mode4_Chap1_Page" + i, 0);
    }
    public static void CountPageChap2()
    {
        AllStarPageChap2 = 0;
        for (int i = 1; i <= 5; i++)
            AllStarPageChap2 += PlayerPrefs.GetInt("Star_Mode1_Chap2_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap2 += PlayerPrefs.GetInt("Star_Mode2_Chap2_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap2 += PlayerPrefs.GetInt("Star_Mode4_Chap2_Page" + i, 0);
    }
    public static void CountPageChap3()
    {
        AllStarPageChap3 = 0;
        for (int i = 1; i <= 5; i++)
            AllStarPageChap3 += PlayerPrefs.GetInt("Star_Mode1_Chap3_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap3 += PlayerPrefs.GetInt("Star_Mode2_Chap3_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap3 += PlayerPrefs.GetInt("Star_Mode4_Chap3_Page" + i, 0);
    }
    public static void CountPageChap4()
    {
        AllStarPageChap4 = 0;
        for (int i = 1; i <= 5; i++)
            AllStarPageChap4 += PlayerPrefs.GetInt("Star_Mode1_Chap4_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap4 += PlayerPrefs.GetInt("Star_Mode2_Chap4_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap4 += PlayerPrefs.GetInt("Star_Mode4_Chap4_Page" + i, 0);
    }
    public static void CountPageChap5()
    {
        AllStarPageChap5 = 0;
        for (int i = 1; i <= 5; i++)
            AllStarPageChap5 += PlayerPrefs.GetInt("Star_Mode1_Chap5_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap5 += PlayerPrefs.GetInt("Star_Mode2_Chap5_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap5 += PlayerPrefs.GetInt("Star_Mode4_Chap5_Page" + i, 0);
        Debug.Log("AllStarPageChap5=" + AllStarPageChap5);
    }
    public static void CountPageChap6()
    {
        AllStarPageChap6 = 0;
        for (int i = 1; i <= 5; i++)
            AllStarPageChap6 += PlayerPrefs.GetInt("Star_Mode1_Chap6_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap6 += PlayerPrefs.GetInt("Star_Mode2_Chap6_Page"+i, 0);
        for (int i = 1; i <= 5; i++)
            AllStarPageChap6 += PlayerPrefs.GetInt("Star_Mode4_Chap6_Page" + i, 0);
    }

    /// <summary>
    /// Refreshes only the current chapter for the current mode and then adds up that mode's total
    /// again. For example, GameMode 2 with Chapter 3 calls CountMode2Chap3 and recomputes
    /// AllGetStarMode2. Chapters above 6 and any mode other than 1, 2 or 4 change nothing. A
    /// negative chapter skips the switch but still recomputes the sum.
    /// </summary>
    public static void UpdateChangeScore()
    {
        if (GameData.Chapter <= 6)
        {
            if (GameData.GameMode == 1)
            {
                switch (GameData.Chapter)
                {
                    case 0:
                        CountChap0();
                        break;
                    case 1:
                        CountChap1();
                        break;
                    case 2:
                        CountChap2();
                        break;
                    case 3:
                        CountChap3();
                        break;
                    case 4:
                        CountChap4();
                        break;
                    case 5:
                        CountChap5();
                        break;
                    case 6:
                        CountChap6();
                        break;
                }
                // Uses the freshly counted chapter plus the cached values of the other six, so
                // those must already have been filled, as DataInitialLoad does through
                // CountAllMode1.
                AllGetStar = AllStarChap0_M1 + AllStarChap1_M1 + AllStarChap2_M1 + AllStarChap3_M1 + AllStarChap4_M1 + AllStarChap5_M1 + AllStarChap6_M1;
            }
            else if (GameData.GameMode == 2)
            {
                switch (GameData.Chapter)
                {
                    case 0:
                        CountMode2Chap0();
                        break;
                    case 1:
                        CountMode2Chap1();
                        break;
                    case 2:
                        CountMode2Chap2();
                        break;
                    case 3:
                        CountMode2Chap3();
                        break;
                    case 4:
                        CountMode2Chap4();
                        break;
                    case 5:
                        CountMode2Chap5();
                        break;
                    case 6:
                        CountMode2Chap6();
                        break;
                }
                AllGetStarMode2 = AllStarChap0_M2 + AllStarChap1_M2 + AllStarChap2_M2 + AllStarChap3_M2 + AllStarChap4_M2 + AllStarChap5_M2 + AllStarChap6_M2;
            }
            else if (GameData.GameMode == 4)
            {
                switch (GameData.Chapter)
                {
                    case 0:
                        CountMode3Chap0();
                        break;
                    case 1:
                        CountMode3Chap1();
                        break;
                    case 2:
                        CountMode3Chap2();
                        break;
                    case 3:
                        CountMode3Chap3();
                        break;
                    case 4:
                        CountMode3Chap4();
                        break;
                    case 5:
                        CountMode3Chap5();
                        break;
                    case 6:
                        CountMode3Chap6();
                        break;
                }
                AllGetStarMode3 = AllStarChap0_M3 + AllStarChap1_M3 + AllStarChap2_M3 + AllStarChap3_M3 + AllStarChap4_M3 + AllStarChap5_M3 + AllStarChap6_M3;
            }
        }
    }

    /// <summary>
    /// Reads stages in order and stops at the first stage with 0 stars, so only the unbroken run
    /// from stage 1 counts. For example, St1=3, St2=2, St3=0, St4=3 gives 5. Chapter 0 checks at
    /// most 70 stages.
    /// </summary>
    public static void CountChap0()
    {
        AllStarChap0_M1 = 0;
        for (int i = 1; i <= 70; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Ch0_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap0_M1 += TempStar;
        }
    }
    /// <summary>
    /// Same early-stop rule as chapter 0, but with up to 100 stages.
    /// </summary>
    public static void CountChap1()
    {
        AllStarChap1_M1 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Ch1_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap1_M1 += TempStar;
        }
    }
    public static void CountChap2()
    {
        AllStarChap2_M1 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Ch2_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap2_M1 += TempStar;
        }
    }
    public static void CountChap3()
    {
        AllStarChap3_M1 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Ch3_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap3_M1 += TempStar;
        }
    }
    public static void CountChap4()
    {
        AllStarChap4_M1 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Ch4_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap4_M1 += TempStar;
        }
    }
    public static void CountChap5()
    {
        AllStarChap5_M1 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Ch5_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap5_M1 += TempStar;
        }
    }
    public static void CountChap6()
    {
        AllStarChap6_M1 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Ch6_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap6_M1 += TempStar;
        }
    }

    //Mode2呼叫副程式
    public static void CountMode2Chap0()
    {
        // Same stage loop as mode 1, stopping at the first zero and covering up to 70 stages for
        // chapter 0. The keys use the "Star_Mode2Ch" prefix.
        AllStarChap0_M2 = 0;
        for (int i = 1; i <= 70; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch0_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap0_M2 += TempStar;
        }
    }
    public static void CountMode2Chap1()
    {
        AllStarChap1_M2 = 0;
        // Up to 100 stages, with the same stop at the first stage holding 0.
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch1_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap1_M2 += TempStar;
        }
    }
    public static void CountMode2Chap2()
    {
        AllStarChap2_M2 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch2_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap2_M2 += TempStar;
        }
    }
    public static void CountMode2Chap3()
    {
        AllStarChap3_M2 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch3_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap3_M2 += TempStar;
        }
    }
    public static void CountMode2Chap4()
    {
        AllStarChap4_M2 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch4_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap4_M2 += TempStar;
        }
    }
    public static void CountMode2Chap5()
    {
        AllStarChap5_M2 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch5_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap5_M2 += TempStar;
        }
    }
    public static void CountMode2Chap6()
    {
        AllStarChap6_M2 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode2Ch6_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap6_M2 += TempStar;
        }
    }

    //Mode3呼叫副程式
    public static void CountMode3Chap0()
    {
        // Mode 3 counters read keys under the "Star_Mode4Ch" prefix. Otherwise they follow the
        // same stop-at-first-zero loop.
        AllStarChap0_M3 = 0;
        for (int i = 1; i <= 70; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch0_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap0_M3 += TempStar;
        }
    }
    public static void CountMode3Chap1()
    {
        AllStarChap1_M3 = 0;
        // Up to 100 stages for chapters 1 to 6 in this mode.
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch1_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap1_M3 += TempStar;
        }
    }
    public static void CountMode3Chap2()
    {
        AllStarChap2_M3 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch2_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap2_M3 += TempStar;
        }
    }
    public static void CountMode3Chap3()
    {
        AllStarChap3_M3 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch3_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap3_M3 += TempStar;
        }
    }
    public static void CountMode3Chap4()
    {
        AllStarChap4_M3 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch4_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap4_M3 += TempStar;
        }
    }
    public static void CountMode3Chap5()
    {
        AllStarChap5_M3 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch5_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap5_M3 += TempStar;
        }
    }
    public static void CountMode3Chap6()
    {
        AllStarChap6_M3 = 0;
        for (int i = 1; i <= 100; i++)
        {
            TempStar = PlayerPrefs.GetInt("Star_Mode4Ch6_St" + i, 0);
            if (TempStar == 0) break;
            else
                AllStarChap6_M3 += TempStar;
        }
    }
    
    /// <summary>
    /// Adds up all 100 mission keys with no early stop, so a zero in the middle does not cut off
    /// later missions. Missing keys add 0.
    /// </summary>
    public static void CountMissionStar()
    {
        AllGetStarMission = 0;
        for (int i = 1; i <= 100; i++)
        {
            AllGetStarMission += PlayerPrefs.GetInt("Star_Mission" + i, 0);
        }
    }
}
