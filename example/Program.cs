// Does Unity's part: lays each level's objects with their inspector fields, then runs one 0.1 s
// frame for each line of standard input and prints what the level shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The order sets each level's index, so Application.LoadLevel(int) and Application.loadedLevel
	/// agree with it, and a name not listed gives loadedLevel -1.
	/// </summary>
	public static readonly string[] Levels = { "Menu", "MainMenu", "LevelSelections", "Level1", "Level2", "Level3", "Level4" };
	/// <summary>
	/// Objects whose names the printed line lists after "shown:" while Find still returns them,
	/// that is, while they are active and not destroyed.
	/// </summary>
	static readonly string[] Shown = { "PannelSuccess", "PannelFailed", "PannelPaused", "Level2Locked", "Level3Locked", "Level4Locked" };
	/// <summary>
	/// Objects made by the current Lay; uppercase input words are sent only to these, so clones
	/// made later never receive them.
	/// </summary>
	static readonly List<GameObject> laid = new List<GameObject>();

	static GameObject Make(string name, Vector3 position = new Vector3())
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		laid.Add(go);
		return go;
	}

	/// <summary>
	/// Styles are named style0, style1, and so on, so a printed "GUI.Box style7" tells which custom
	/// style drew; Skin(2) gives style0 and style1.
	/// </summary>
	static GUISkin Skin(int styles)
	{
		return new GUISkin { customStyles = Enumerable.Range(0, styles).Select(i => new GUIStyle { name = "style" + i }).ToArray() };
	}

	public static void Lay(string level)
	{
		laid.Clear();
		// Names ending in a digit (Level1 to Level4) get the play layout; Menu, MainMenu and
		// LevelSelections get the menu layout.
		if (char.IsDigit(level[level.Length - 1]))
		{
			GameObject player = Make("Player");
			player.tag = "Player";
			player.AddComponent<FPSInputController>();
			player.AddComponent<sliding>();
			// The enemy starts 30 units ahead of the player and the lion 40 behind, and both are
			// given the player's transform to chase.
			GameObject enemy = Make("Enemy", new Vector3(0, 0, 30));
			enemy.AddComponent<Animation>();
			enemy.AddComponent<EnemyFollow>().Player = player.transform;
			GameObject lion = Make("Lion", new Vector3(0, 0, -40));
			lion.AddComponent<Animation>();
			lion.AddComponent<LionFollow>().Player = player.transform;
			Score score = Make("Score").AddComponent<Score>();
			score.ScoreObj = Make("ScoreText");
			score.ScoreObj.AddComponent<Text>();
			// A score of 10 clears the level, which the tests rely on.
			score.Required_score = 10;
			GameObject status = Make("Mission_Status");
			status.AddComponent<AudioSource>();
			Mission_Status mission = status.AddComponent<Mission_Status>();
			mission.PannelSuccess = Make("PannelSuccess");
			mission.PannelFailed = Make("PannelFailed");
			mission.PannelPaused = Make("PannelPaused");
			GameObject particle = Make("Particle", new Vector3(0, 1, 5));
			particle.AddComponent<Light>();
			particle.AddComponent<ParticleSetting>().SpawnEnd = Make("Spark");
		}
		else
		{
			GameObject menu = Make("Menu");
			menu.AddComponent<AudioSource>();
			menu.AddComponent<Menu>().MenuSkin = Skin(2);
			Make("LevelLocked").AddComponent<LevelLocked>();
			// The three lock markers carry no components; other scripts reach them by name.
			Make("Level2Locked");
			Make("Level3Locked");
			Make("Level4Locked");
			Make("Manager").AddComponent<Manager>().menuSkin = Skin(8);
			Make("GoBack").AddComponent<GoBack>();
		}
	}

	static void Main(string[] args)
	{
		Engine.Levels = Levels;
		Engine.LevelLoaded = Lay;
		// With no argument the run starts in Level1.
		Engine.Load(args.Length > 0 ? args[0] : "Level1");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Words starting with an uppercase letter are messages sent to every laid object
			// before the frame; the rest are keys held during it. For example, "Replay right"
			// sends Replay and then runs one frame with right held.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			foreach (string message in words.Where(w => char.IsUpper(w[0])))
				foreach (GameObject go in laid.ToList())
					go.SendMessage(message);
			Engine.Frame(0.1f, words.Where(w => !char.IsUpper(w[0])).ToArray());
			// Find skips inactive objects, and Object's implicit bool turns null into false, so
			// each missing part is left out of the line, as in "Level1 | x 0.00 | Score : 0 | ...
			// | time x1 | shown: ".
			GameObject player = GameObject.Find("Player"), text = GameObject.Find("ScoreText"), status = GameObject.Find("Mission_Status");
			Console.WriteLine(Application.loadedLevelName
				+ (player ? " | x " + player.transform.position.x.ToString("0.00") : "")
				+ (text ? " | " + text.GetComponent<Text>().text : "")
				+ (status ? " | " + status.GetComponent<Mission_Status>().Mission_Status_Message : "")
				+ " | time x" + Time.timeScale
				+ " | shown: " + string.Join(" ", Shown.Where(name => GameObject.Find(name))));
		}
	}
}
