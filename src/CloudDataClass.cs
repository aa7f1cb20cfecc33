/*
 * Holds a save as plain public fields with no methods. Each list is created empty along with the
 * object, while the strings start null and the numbers start at zero until code or a deserializer
 * fills them.
 */
using System.Collections.Generic;

/// <summary>
/// The snapshot of a save that CloudData uploads: star and score lists hold (star, score) pairs.
/// </summary>
public class CloudDataClass
{
    /// <summary>
    /// PlayerName and RankParseID have no initializer, so each stays null, not empty, until
    /// something assigns it.
    /// </summary>
    public string PlayerName;
    public int PlayerFace;
    public int Money;
    public int LimitLevel;
    public int BooksUnlock;
    public int buyGEPT2;
    public int buyDixson;
    public int FBGift;
    public string RankParseID;
    public int NotesUnlock;
    public int BuySpace;
    public int ProMoney;
    /// <summary>
    /// Every list already exists on a fresh snapshot, so code filling one can call Add straight
    /// away without creating the list first.
    /// </summary>
    public List<int> FaceSP = new List<int>();
    public List<int> MissionUnlock = new List<int>();
    public List<int> AllStar_Page = new List<int>();
    public List<int> Stage_Mission = new List<int>();
    public List<int> Stage_M1C1 = new List<int>();
    public List<int> Stage_M2C1 = new List<int>();
    public List<int> Stage_M3C1 = new List<int>();
    public List<int> Stage_M1C2 = new List<int>();
    public List<int> Stage_M2C2 = new List<int>();
    public List<int> Stage_M3C2 = new List<int>();
    public List<int> Stage_M1C3 = new List<int>();
    public List<int> Stage_M2C3 = new List<int>();
    public List<int> Stage_M3C3 = new List<int>();
    public List<int> Stage_M1C4 = new List<int>();
    public List<int> Stage_M2C4 = new List<int>();
    public List<int> Stage_M3C4 = new List<int>();
    public List<int> Stage_M1C5 = new List<int>();
    public List<int> Stage_M2C5 = new List<int>();
    public List<int> Stage_M3C5 = new List<int>();
    public List<int> Stage_M1C6 = new List<int>();
    public List<int> Stage_M2C6 = new List<int>();
    public List<int> Stage_M3C6 = new List<int>();
    public List<int> Stage_M1C0 = new List<int>();
    public List<int> Stage_M2C0 = new List<int>();
    public List<int> Stage_M3C0 = new List<int>();
    /// <summary>
    /// The notes and books have no initializer either, so any left unset is null rather than an
    /// empty string, and readers of the snapshot must allow for that.
    /// </summary>
    public string UserBuildNote1;
    public string UserBuildNote2;
    public string UserBuildNote3;
    public string UserBuildNote4;
    public string UserBuildNote5;
    public string UserBuildNote6;
    public string UserBuildNote7;
    public string UserBuildNote8;
    public string Book1;
    public string Book2;
    public string Book3;
    public string Book4;
    public string Book5;
    public string Book6;
}
