using System.Diagnostics;
using System.Text.Json;

/// <summary>
/// The console player (stubs/Player) as a person drives it, on fresh GAME_DATA and PARSE_DATA
/// folders; a second device shares the first one's PARSE_DATA.
/// </summary>
public sealed class Player
{
	public readonly string Data = Fresh();
	public readonly string Parse;
	Process process;
	Task<string> errors;
	/// <summary>What the last run logged (standard error), such as each scene it loaded.</summary>
	public string Log;

	public Player(Player sameServer = null)
	{
		Parse = sameServer?.Parse ?? Fresh();
	}

	static string Fresh() => Directory.CreateTempSubdirectory("game").FullName;

	/// <summary>Sends commands, starting the player at Scene_Title first if it isn't running.</summary>
	public Player Send(params string[] commands)
	{
		if (process == null)
		{
			var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			start.Environment["GAME_DATA"] = Data;
			start.Environment["PARSE_DATA"] = Parse;
			process = Process.Start(start);
			errors = process.StandardError.ReadToEndAsync();
		}
		foreach (string command in commands)
		{
			process.StandardInput.WriteLine(command);
		}
		return this;
	}

	/// <summary>What `show` prints: the scene's name, then "Name: text" lines.</summary>
	public List<string> Show()
	{
		Send("show");
		var lines = new List<string>();
		for (string line = process.StandardOutput.ReadLine(); !string.IsNullOrEmpty(line); line = process.StandardOutput.ReadLine())
		{
			lines.Add(line);
		}
		return lines;
	}

	/// <summary>The shown texts of the objects called name, in order.</summary>
	public List<string> Texts(string name) =>
		Show().Where(l => l.StartsWith(name + ": ")).Select(l => l.Substring(name.Length + 2)).ToList();

	public string Text(string name) => Texts(name).FirstOrDefault();

	/// <summary>Ends the player (quit saves); returns the rest of what it printed. No exception may have been logged.</summary>
	public string Quit()
	{
		Send("quit");
		string rest = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		process = null;
		Log = errors.Result;
		Assert.DoesNotContain("Exception", Log);
		return rest;
	}

	/// <summary>A saved PlayerPrefs value (int or string), or null.</summary>
	public object Pref(string key)
	{
		string file = Path.Combine(Data, "PlayerPrefs.json");
		if (!File.Exists(file) || !JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)).TryGetValue(key, out JsonElement value))
		{
			return null;
		}
		return value.ValueKind == JsonValueKind.Number ? value.GetInt32() : value.GetString();
	}

	public string SavedFile(string name) => File.ReadAllText(Path.Combine(Data, name));

	/// <summary>Starts from a save of its own: PlayerPrefs given as key, value pairs, with Amy as a returning player.</summary>
	public Player Saved(params object[] pairs)
	{
		var prefs = new Dictionary<string, object> { ["RoleName"] = "Amy", ["DoProAct"] = 1, ["FirstOpenReward"] = 1 };
		for (int i = 0; i < pairs.Length; i += 2)
		{
			prefs[(string)pairs[i]] = pairs[i + 1];
		}
		File.WriteAllText(Path.Combine(Data, "PlayerPrefs.json"), JsonSerializer.Serialize(prefs));
		return this;
	}

	/// <summary>A new player named Amy, in Scene_Menu.</summary>
	public static Player AtMenu()
	{
		var player = new Player();
		player.Send("wait 2", "tap NextScene", "type NameInputField Amy", "tap Main_Title.InputTextUpdate", "tap NameInputOK", "wait 2");
		return player;
	}

	/// <summary>Answers count quiz questions as they come, by the shown correct answer; the listed ones wrongly.</summary>
	public void Answer(int count, params int[] wrong)
	{
		string last = null;
		for (int question = 0, tries = 0; question < count && tries < 300; tries++)
		{
			List<string> shown = Show();
			string current = string.Join("|", shown.Where(l => l.StartsWith("QuestionCountText") || l.StartsWith("AnswerText")));
			if (current == last || !current.Contains("QuestionCountText"))
			{
				Send("wait 0.5");
				continue;
			}
			List<string> answers = shown.Where(l => l.StartsWith("AnswerText: ")).Select(l => l.Substring(12)).ToList();
			int right = answers.IndexOf(shown.First(l => l.StartsWith("CorrectAnswerText: ")).Substring(19));
			Send("wait 1", "tap OnAnswerBtn " + (wrong.Contains(question) ? (right + 1) % 4 : right));
			last = current;
			question++;
		}
	}
}
