// The host: Unity's part for the game's scripts. It builds the scenes as the scene files would, runs the
// frames (30 a second), and hands on the clicks and the bike's touches read one a line from standard input.
using System;
using System.Linq;
using System.Reflection;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Each name is a public GameManager method that Run calls by reflection with no arguments, so
	/// a name here must match a method exactly.
	/// </summary>
	static readonly string[] Buttons = { "startok", "Pause", "Resume", "Restart", "MainMenu", "Next", "Exit", "Rateus", "norate" };
	/// <summary>
	/// GameObject[] fields with these names get three objects in Build, one per bike index 0 to 2.
	/// </summary>
	static readonly string[] BikeArrays = { "PlayerBikes", "Dummy_Player", "BikeCams", "Bikes_Dummy", "bike_inner_cam", "BikeCanvas" };
	/// <summary>
	/// Set by Build only when the Game scene loads and null in every other scene, which Run and
	/// Screen test.
	/// </summary>
	public static GameManager GM;

	public static void Main()
	{
		Start();
		string line;
		// Reads until standard input ends and prints the screen after every command.
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line.Trim()));
	}

	// Scenes by index, as the build settings list them; loads the main menu.
	public static void Start()
	{
		PlayerLoop.scenes = new[] { "MainMenu", "Madlevel", "Game" };
		// PlayerLoop calls Build after it clears the old scene's objects.
		PlayerLoop.build = Build;
		Application.LoadLevel(0);
		Frames(1);
	}

	// One command, then what the screen shows.
	public static string Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Example: L3 sets the arguments to L3 and the name to Level 3 and loads the Game scene;
		// L0 or L11 fall through to unknown command.
		if (words.Length == 1 && words[0].StartsWith("L") && int.TryParse(words[0].Substring(1), out int level) && level >= 1 && level <= 10)
		{
			MadLevel.arguments = words[0];
			MadLevel.currentLevelName = "Level " + level;
			Application.LoadLevel(2);
		}
		else if (words.Length == 2 && words[0] == "bike" && int.TryParse(words[1], out int bike) && bike >= 0 && bike <= 2)
			gameplay.count = bike;
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds) && seconds >= 0)
		{
			// Waits whole frames at 30 a second: wait 0.07 gives 2.1, rounded to 2 frames; no
			// extra frame follows.
			Frames((int)Math.Round(seconds * 30));
			return Screen();
		}
		else if (GM != null && command == "checkpoint")
			PlayerLoop.Touch(GM.PlayerBikes[gameplay.count], GM.check_points[GM.count]);
		else if (GM != null && command == "dino")
			PlayerLoop.Touch(GM.PlayerBikes[gameplay.count], GM.Dino[GM.count]);
		else if (GM != null && command == "dino2")
			PlayerLoop.Touch(GM.PlayerBikes[gameplay.count], Array.Find(GM.Extra_dino, dino => dino.activeSelf));
		else if (GM != null && Buttons.Contains(command))
			typeof(GameManager).GetMethod(command).Invoke(GM, null);
		else
			return "unknown command: " + command;
		// Every other command gets one frame, so a scene load it requests takes place before the
		// screen is read.
		Frames(1);
		return Screen();
	}

	// Each frame that loads a scene is followed by one more, in which the new scene starts.
	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			while (PlayerLoop.Frame(1f / 30)) { }
	}

	static GameObject[] Make(string name, int count, bool active = true)
	{
		GameObject[] objects = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			objects[i] = new GameObject(name + " " + (i + 1));
			objects[i].SetActive(active);
		}
		return objects;
	}

	/// <summary>
	/// Adds an inactive child named Camera under the dummy, which Screen and the tests find by
	/// name.
	/// </summary>
	static void Orbit(GameObject dummy)
	{
		GameObject camera = new GameObject("Camera");
		camera.SetActive(false);
		camera.transform.parent = dummy.transform;
		camera.transform.position = new Vector3(0, 5, -10);
	}

	static void Build(string scene)
	{
		GM = null;
		if (scene != "Game") return;
		GameObject manager = new GameObject("GameManager");
		manager.AddComponent<AudioSource>();
		GM = manager.AddComponent<GameManager>();
		// Fills every public field of the three types; an AudioClip is named after its field, so
		// its sound line prints that field name.
		foreach (FieldInfo field in typeof(GameManager).GetFields())
		{
			if (field.FieldType == typeof(GameObject[]))
				field.SetValue(GM, Make(field.Name, field.Name.StartsWith("Extra") ? 6 : BikeArrays.Contains(field.Name) ? 3 : 10));
			else if (field.FieldType == typeof(GameObject))
				field.SetValue(GM, new GameObject(field.Name));
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(GM, new AudioClip { name = field.Name });
		}
		GM.rate.SetActive(false); // hidden in the scene: Start leaves it as it is
		// Image, Text and Canvas fields are not among the types the loop fills, so they are made
		// here.
		GM.timebar = new GameObject("timebar").AddComponent<Image>();
		GM.ScoreText = new GameObject("ScoreText").AddComponent<Text>();
		GM.BikeCanvas = Array.ConvertAll(Make("BikeCanvas", 3), canvas => canvas.AddComponent<Canvas>());
		GM.Cut_Scene_Cam.AddComponent<CutsceneManager>().cutscenes = Make("cutscene", 10, false);
		for (int i = 0; i < 10; i++)
		{
			// Level i starts at x = 100·i, with its dino 60 ahead in z.
			GM.BikePositions[i].transform.position = new Vector3(100 * i, 0, 0);
			GM.Dino[i].transform.position = new Vector3(100 * i, 0, 60);
			GM.Dino[i].tag = "Dino1";
			GM.Dino[i].AddComponent<DinoScript>();
			// Touch ignores an object without a Collider, so the dinos and checkpoints each get
			// one.
			GM.Dino[i].AddComponent<Collider>();
			GM.check_points[i].AddComponent<Rotator>();
			GM.check_points[i].AddComponent<Collider>();
			Orbit(GM.dummy[i]);
		}
		for (int i = 0; i < 6; i++)
		{
			GM.Extra_dino[i].tag = "Dino2";
			GM.Extra_dino[i].AddComponent<Collider>();
			Orbit(GM.Extra_dummy[i]);
		}
		// BikeControl is the script whose OnTriggerEnter Touch reaches on the bike.
		foreach (GameObject bike in GM.PlayerBikes)
			bike.AddComponent<BikeControl>();
	}

	static string Screen()
	{
		string scene = PlayerLoop.scenes[Application.loadedLevel];
		if (scene == "MainMenu")
			return "MainMenu | bike " + gameplay.count;
		if (GM == null)
			return scene + " | completed: " + string.Join(", ", Enumerable.Range(1, 10).Select(i => "Level " + i).Where(MadLevelProfile.IsCompleted));
		GameObject cutscene = Array.Find(GM.Cut_Scene_Cam.GetComponent<CutsceneManager>().cutscenes, shown => shown.activeSelf);
		// Priority: an active cutscene's name, then orbit for any active dummy camera, then the
		// chosen bike's camera, else scene.
		string camera = cutscene != null ? cutscene.name : GM.dummy.Concat(GM.Extra_dummy).Any(dummy => dummy.transform.FindChild("Camera").gameObject.activeSelf) ? "orbit" : GM.BikeCams[gameplay.count].activeSelf ? "bike" : "scene";
		GameObject[] shown = { GM.level[GM.count], GM.Bikes_Dummy[gameplay.count], GM.Dino_Dummy[GM.count], GM.PlayerBikes[gameplay.count], GM.Dino[GM.count] };
		// The marker angle is taken modulo 360 because the stub lets it grow past 360.
		return string.Join(" | ", scene + " " + MadLevel.arguments, "time " + GM.time.ToString("0.0"), "bar " + GM.timebar.fillAmount.ToString("0.00"),
			"score " + GM.ScoreText.text, "panels: " + string.Join(",", new[] { GM.start, GM.pause, GM.rate, GM.success, GM.fail }.Where(panel => panel.activeSelf).Select(panel => panel.name)),
			Time.timeScale > 0 ? "playing" : "paused", "camera: " + camera,
			"shows: " + string.Join(", ", shown.Concat(GM.Extra_dino).Where(part => part.activeSelf).Select(part => part.name)),
			"marker " + (GM.check_points[GM.count].transform.eulerAngles.y % 360).ToString("0"));
	}
}
