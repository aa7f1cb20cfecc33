using UnityEngine;

/// <summary>
/// Day changes, kept as the last seen date in PlayerPrefs.
/// </summary>
public static class TimeData
{
	/// <summary>
	/// True when the word of the day was last rolled on another day; records today.
	/// </summary>
	public static bool CompareDayWordTime()
	{
		return CompareAndRecord("DayWordTime");
	}

	/// <summary>
	/// True when the date changed since the last check, so the daily missions reset; records today.
	/// </summary>
	public static bool CompareIfChangeDay()
	{
		return CompareAndRecord("LastCheckDay");
	}

	static bool CompareAndRecord(string key)
	{
		string today = System.DateTime.Now.ToString("yyyy-MM-dd");
		if (PlayerPrefs.GetString(key) == today)
		{
			return false;
		}
		PlayerPrefs.SetString(key, today);
		return true;
	}
}
