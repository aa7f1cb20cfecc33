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

	/// <summary>Ends the player (quit saves); returns the rest of what it printed. Only the given number of exceptions may have been logged.</summary>
	public string Quit(int exceptions = 0)
	{
		Send("quit");
		string rest = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		process = null;
		Log = errors.Result;
		Assert.Equal(exceptions, Log.Split('\n').Count(l => l.StartsWith("Exception: ")));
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

	/// <summary>Takes the shared server off line (a file stands in place of its folder) or back on line.</summary>
	public void Offline(bool off)
	{
		if (off)
		{
			Directory.Move(Parse, Parse + ".on");
			File.WriteAllText(Parse, "");
		}
		else
		{
			File.Delete(Parse);
			Directory.Move(Parse + ".on", Parse);
		}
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

	/// <summary>Saves a word book file of the first words of the word list, as the game writes it.</summary>
	public Player Book(string file, int words)
	{
		List<string> english = Meanings.Keys.Take(words).ToList();
		File.WriteAllText(Path.Combine(Data, file), JsonSerializer.Serialize(new { EnglishList = english, ChineseList = english.Select(e => Meanings[e]), DescriptionList = english.Select(e => "n. " + Meanings[e]) }));
		return this;
	}

	/// <summary>A new player named Amy, in Scene_Menu.</summary>
	public static Player AtMenu()
	{
		var player = new Player();
		player.Send("wait 2", "tap NextScene", "type NameInputField Amy", "tap Main_Title.InputTextUpdate", "tap NameInputOK", "wait 2");
		return player;
	}

	/// <summary>English word to its TW meaning, from the word list that every chapter file holds.</summary>
	public static readonly Dictionary<string, string> Meanings = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources/VocabularyData/chapter1-1.txt"))
		.Where(l => l != "").ToDictionary(l => l.Split('\t')[0], l => l.Split('\t')[1]);

	/// <summary>Answers count questions as they come, by the shown correct answer or the word's meaning; the listed ones wrongly.</summary>
	public void Answer(int count, params int[] wrong)
	{
		string last = null;
		for (int question = 0, tries = 0; question < count && tries < 500; tries++)
		{
			List<string> shown = Show();
			List<string> answers = shown.Where(l => l.StartsWith("AnswerText: ")).Select(l => l.Substring(12)).ToList();
			string current = string.Join("|", shown.Where(l => l.StartsWith("QuestionCountText") || l.StartsWith("LevelNum") || l.StartsWith("Question:")));
			if (current == last || answers.Count < 4)
			{
				Send("wait 0.5");
				continue;
			}
			string correct = shown.FirstOrDefault(l => l.StartsWith("CorrectAnswerText: "))?.Substring(19) ?? Meanings[shown.First(l => l.StartsWith("Question: ")).Substring(10)];
			int right = answers.IndexOf(correct);
			Send("wait 1", "tap OnAnswerBtn " + (wrong.Contains(question) ? (right + 1) % 4 : right));
			last = current;
			question++;
		}
	}

	/// <summary>Plays stage 1 of the first house in the given mode's tap, answering with Answer.</summary>
	public Player PlayStage(string mode, params int[] wrong)
	{
		Send("tap ShowStage", "tap " + mode, "tap UI_StageBtn#0.OnBtn", "tap tapStartGame", "wait 3");
		Answer(10, wrong);
		Send("wait 6");
		return this;
	}
}
