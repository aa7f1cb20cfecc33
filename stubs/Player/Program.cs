// The start: a console player standing in for the Unity player. It holds the scene table, builds
// scenes, runs frames (1/30 s each), and takes taps and typing from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>The scripts each scene holds; scripts that they reach through their fields come with them.</summary>
	static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>
	{
		["Scene_Title"] = new[] { typeof(Main_Title), typeof(CloudData) },
		["Empty"] = new[] { typeof(Main_Empty) },
		["Scene_Menu"] = new[] { typeof(Main_Menu), typeof(UI_EnterSN), typeof(UI_DayMission) },
		["Scene_Loading"] = new[] { typeof(Main_Loading) },
		["Scene_Game01"] = new[] { typeof(Main_Game01) },
		["Scene_Game02"] = new[] { typeof(Main_Game02) },
		["Scene_Game03"] = new[] { typeof(Main_Game03) },
		["Scene_Game04"] = new[] { typeof(Main_Game04) },
		["Scene_ChanllengeMenu"] = new[] { typeof(Main_ChallengeMenu) },
		["Scene_CustomWord"] = new[] { typeof(Main_CustomWord) },
		["Scene_UserBuildWord"] = new[] { typeof(Main_UserWord) },
		["Scene_WrongWord"] = new[] { typeof(Main_WrongWord) },
		["Scene_Mission"] = new[] { typeof(Main_Mission) },
		["Scene_Rank"] = new[] { typeof(Main_Rank) },
		["Scene_Store"] = new[] { typeof(Main_Store) },
		["Scene_UserProfile"] = new[] { typeof(Main_UserProfile), typeof(CloudData) },
	};

	/// <summary>Inspector values that a job needs and no code sets, set before Awake.</summary>
	static readonly Dictionary<string, Action> Setups = new Dictionary<string, Action>
	{
		// The store holds six items, numbered 0 to 5.
		["Scene_Store"] = () =>
		{
			Main_Store store = Engine.Components.OfType<Main_Store>().First();
			store.StoreItems.Skip(6).ToList().ForEach(item => item.gameObject.SetActive(false));
			store.StoreItems = store.StoreItems.Take(6).ToArray();
			for (int i = 0; i < 6; i++)
			{
				store.StoreItems[i].index = i;
			}
		},
	};

	public static void Main()
	{
		Engine.SceneBuilder = Build;
		Build("Scene_Title");
		RunFrames(1);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			string rest = words.Length > 1 ? words[1] : "";
			switch (words[0])
			{
				case "quit":
					Engine.QuitRequested = true;
					continue;
				case "tap":
					Tap(rest);
					break;
				case "type":
					string[] parts = rest.Split(' ', 2);
					Type(parts[0], parts.Length > 1 ? parts[1] : "");
					break;
				case "wait":
					RunFrames(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
					continue;
				case "show":
					Show();
					continue;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					continue;
			}
			RunFrames(1);
		}
		PlayerPrefs.Save();
	}

	static void Build(string scene)
	{
		if (!Scenes.TryGetValue(scene, out Type[] scripts))
		{
			Console.WriteLine("no such scene: " + scene);
			scripts = new Type[0];
		}
		Setups.TryGetValue(scene, out Action setup);
		Engine.Build(scene, scripts, setup);
	}

	static void RunFrames(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 30) && !Engine.QuitRequested; i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>tap [Type[#n].]Method [arg]: what a button does.</summary>
	static void Tap(string command)
	{
		string[] words = command.Split(' ', 2);
		string target = words[0];
		int dot = target.LastIndexOf('.');
		string method = target.Substring(dot + 1);
		string typeName = dot < 0 ? null : target.Substring(0, dot);
		int index = 0;
		if (typeName != null && typeName.Contains('#'))
		{
			index = int.Parse(typeName.Substring(typeName.IndexOf('#') + 1));
			typeName = typeName.Substring(0, typeName.IndexOf('#'));
		}
		List<MonoBehaviour> found = Engine.Components.OfType<MonoBehaviour>()
			.Where(c => typeName == null ? Handler(c, method) != null : c.GetType().Name == typeName).ToList();
		MethodInfo handler = found.Count > index ? Handler(found[index], method) : null;
		if (handler == null)
		{
			Console.WriteLine("nothing to tap: " + command);
			return;
		}
		object[] args = handler.GetParameters().Select(p => Convert.ChangeType(words[1], p.ParameterType)).ToArray();
		try
		{
			handler.Invoke(found[index], args);
		}
		catch (TargetInvocationException e)
		{
			Console.Error.WriteLine("Exception: " + e.InnerException);
		}
	}

	static MethodInfo Handler(MonoBehaviour c, string method) =>
		c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(m => m.Name == method && m.DeclaringType.Assembly != typeof(Engine).Assembly);

	/// <summary>type Name text: sets the text of the input fields whose object is called Name, else of the texts so called (an input field's text).</summary>
	static void Type(string name, string text)
	{
		List<InputField> fields = Engine.Components.OfType<InputField>().Where(f => f.gameObject.name == name).ToList();
		fields.ForEach(f => f.text = text);
		if (fields.Count == 0)
		{
			Engine.Components.OfType<Text>().Where(t => t.gameObject.name == name).ToList().ForEach(t => t.text = text);
		}
	}

	/// <summary>show: the scene's name, then every active Text with text, then an empty line.</summary>
	static void Show()
	{
		Console.WriteLine(Engine.SceneName);
		foreach (Text text in Engine.Components.OfType<Text>().Where(t => t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.text)))
		{
			Console.WriteLine(text.gameObject.name + ": " + text.text.Replace('\n', ' '));
		}
		Console.WriteLine();
	}
}
