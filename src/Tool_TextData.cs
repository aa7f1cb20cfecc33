using System.IO;
using UnityEngine;

/// <summary>
/// Reads and overwrites whole UTF-8 text files in the app's writable storage.
/// </summary>
public static class Tool_TextData
{
	/// <summary>
	/// Returns the file's text, or an empty string when the file does not exist yet.
	/// </summary>
	public static string LoadTextFile(string fileName)
	{
		string path = Path.Combine(Application.persistentDataPath, fileName);
		if (!File.Exists(path))
		{
			return string.Empty;
		}
		return File.ReadAllText(path);
	}

	/// <summary>
	/// Overwrites the file; an empty or null content leaves an empty file.
	/// </summary>
	public static void SaveTextFile(string fileName, string content)
	{
		File.WriteAllText(Path.Combine(Application.persistentDataPath, fileName), content ?? string.Empty);
	}
}
