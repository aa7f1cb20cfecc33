using System.Diagnostics;
using System.Text.Json;

/// <summary>
/// Runs the console player (stubs/Player) as the game starts, on fresh GAME_DATA and PARSE_DATA
/// folders, feeding it commands; a second device shares the first one's PARSE_DATA.
/// </summary>
public sealed class Player
{
	public readonly string Data = Fresh();
	public readonly string Parse;
	public string Errors = "";

	public Player(Player sameServer = null)
	{
		Parse = sameServer?.Parse ?? Fresh();
	}

	static string Fresh() => Directory.CreateTempSubdirectory("game").FullName;

	/// <summary>Starts the player, sends the commands and quit, and returns what it printed.</summary>
	public string Run(params string[] commands)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
		};
		start.Environment["GAME_DATA"] = Data;
		start.Environment["PARSE_DATA"] = Parse;
		using Process process = Process.Start(start);
		Task<string> errors = process.StandardError.ReadToEndAsync();
		process.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
		process.StandardInput.Close();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		Errors = errors.Result;
		Assert.DoesNotContain("Exception", Errors);
		return output;
	}

	/// <summary>A saved PlayerPrefs value (int or string), or null.</summary>
	public object Pref(string key)
	{
		string file = Path.Combine(Data, "PlayerPrefs.json");
		if (!System.IO.File.Exists(file) || !JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(file)).TryGetValue(key, out JsonElement value))
		{
			return null;
		}
		return value.ValueKind == JsonValueKind.Number ? value.GetInt32() : value.GetString();
	}

	public string File(string name) => System.IO.File.ReadAllText(Path.Combine(Data, name));
}
