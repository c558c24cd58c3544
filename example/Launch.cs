// The start: does the engine's part that Unity's scenes would do. It builds the three scenes in code,
// adds the game's scripts and sets their fields as scene loading would, runs frames of 0.02 s, and
// reads a player's commands from standard input, one a line, each what a button would pass on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using InControl;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game without the Unity editor: Begin hands Engine three builders, one per build index
/// (Logo 0, Menu 1, Game 2), and the first frame after a load request runs the matching builder.
/// Each builder creates that scene's objects, adds the game's scripts and fills their fields by
/// reflection through Set, storing the scripts in static fields. Command parses one input line,
/// checks that the name exists and belongs to the loaded scene, runs its lambda with the optional
/// number, and answers with Screen's summary. Only "wait" advances frames, so a scene asked for by
/// a command exists only after a later wait.
/// </summary>
public static class Launch {
	/// <summary>
	/// The step length of every frame that wait runs: "wait 0.1" gives Math.Round(0.1 / 0.02) = 5
	/// steps.
	/// </summary>
	public const float Frame = 0.02f;
	// The shown buttons and panels of the loaded scene are the active ones of this list.
	static readonly List<GameObject> panels = new List<GameObject>();
	/// <summary>
	/// Public so the tests can reach the cube and the two block prefabs; Game sets all three.
	/// </summary>
	public static GameObject cube, goodBlock, badBlock;
	static Text score, time, games;
	static GameObject b1, b2;
	static Slider de, dne, timeSlider;
	static pre_save save;
	static switch_stage stage;
	static spwaner spawner;
	static player cubeScript;
	static TimeCounter timer;
	static Setting_con settings;
	static achi counter;
	static mainADS ads;

	// Each command: the build index of the scene that has its button (-1: any), and what the click does.
	static readonly Dictionary<string, (int scene, Action<float> run)> commands = new Dictionary<string, (int, Action<float>)> {
		// The lambdas read the static fields when they run, not when the dictionary is built, so
		// after a reload they act on the new scene's scripts.
		["joystick"] = (1, v => { save.Select(0); save.AchConJ(); }),
		["buttons"] = (1, v => { save.Select(1); save.AchConB(); }),
		["twobuttons"] = (1, v => { save.Select(2); save.AchConB(); }),
		["play"] = (1, v => stage.StartLoad(2)),
		["classic"] = (2, v => Round(false)),
		["rush"] = (2, v => Round(true)),
		["up"] = (2, v => cubeScript.changeDu()),
		["down"] = (2, v => cubeScript.changeDd()),
		["release"] = (2, v => cubeScript.stop()),
		["stick"] = (2, v => InputManager.ActiveDevice.Direction.Y = v),
		["over"] = (2, v => { spawner.GameOver(); cubeScript.setGover(false); ads.spawn_ads(); }),
		["quit"] = (2, v => timer.Dmain(0)),
		["share"] = (2, v => { cubeScript.share(); settings.hideshare(); }),
		["settings"] = (2, v => { settings.settingck(); spawner.hide(); spawner.send_TO_slider(); }),
		["de"] = (2, v => de.value = v),
		["dne"] = (2, v => dne.value = v),
		["time"] = (2, v => timeSlider.value = v),
		["submit"] = (2, v => { spawner.ChangeDE(); spawner.ChangeDNE(); Back(); }),
		["back"] = (2, v => Back()),
		["achievements"] = (2, v => counter.Ach()),
		["wait"] = (-1, v => { for (int i = 0; i < Math.Round(v / Frame); i++) Engine.Step(Frame); }),
	};

	public static void Main() {
		Begin();
		string line;
		// Stops at end of input; each command gets exactly one answer line, after anything the
		// scripts printed while it ran.
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine(Command(line));
		}
	}

	// Registers the scenes by build index and asks for the logo, which the first frame loads.
	public static void Begin() {
		// InputManager is static and outlives a restart, so the stick is centred here rather than
		// by Engine.Begin.
		InputManager.ActiveDevice.Direction.Y = 0;
		// Engine.scene stays -1 until the first wait, so before that only wait is accepted.
		Engine.Begin(Logo, Menu, Game);
	}

	// Carries out one command and answers with what the screen shows.
	public static string Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float value = 0;
		// Rejects an empty line, an unknown name, a command of another scene, or a second word
		// that is not a number; a missing number leaves value at 0, so "stick" alone centres the
		// stick, and words after the second are ignored.
		if (words.Length == 0 || !commands.TryGetValue(words[0], out var command) || command.scene != -1 && command.scene != Engine.scene
			|| words.Length > 1 && !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
			// Builds the help text from the dictionary itself, so a newly added command is listed
			// without further changes.
			string List(int scene) => string.Join(" ", commands.Where(c => c.Value.scene == scene).Select(c => c.Key));
			return "'" + line + "' is not a command of this scene, or lacks its number. Menu: " + List(1) + "; game: " + List(2)
				+ "; anywhere: " + List(-1) + ". stick, de, dne, time and wait take a number.";
		}
		command.run(value);
		return Screen();
	}

	/// <summary>
	/// Example answer in the game: scene 2 | "Score: 0" "T I M E:30s" "Games: 1" | cube y 0.00 |
	/// blocks 0 | shown: classic, rush.
	/// </summary>
	static string Screen() {
		string line = "scene " + Engine.scene;
		if (Engine.scene == 2) {
			line += " | \"" + score.text + "\" \"" + time.text + "\" \"" + games.text + "\" | cube y "
				+ cube.transform.position.y.ToString("0.00", CultureInfo.InvariantCulture)
				+ " | blocks " + Engine.Objects.Count(g => g.tag == "enemy" || g.tag == "Noeat");
		}
		// Lists the active panels of the current scene in the order Panel created them.
		return line + " | shown: " + string.Join(", ", panels.Where(g => g.activeSelf).Select(g => g.name));
	}

	/// <summary>
	/// Both modes restart the spawner, reset the cube and count the game; only rush resets the
	/// timer.
	/// </summary>
	static void Round(bool rush) {
		spawner.restart();
		cubeScript.initiate();
		if (rush) {
			cubeScript.Rushon();
			timer.reset();
		} else {
			cubeScript.rushOff();
		}
		counter.CountGames();
		ads.changeStarted();
	}

	/// <summary>
	/// b1 and b2 are the same classic and rush panels the spawner holds as its own fields.
	/// </summary>
	static void Back() {
		settings.Hide();
		b1.SetActive(true);
		b2.SetActive(true);
	}

	static void Logo() {
		// Engine destroys the previous scene's objects before calling a builder, so panels is
		// cleared to drop their stale entries.
		panels.Clear();
		new GameObject("Logo").AddComponent<LogoDone>();
		new GameObject("Deep").AddComponent<deep>();
	}

	static void Menu() {
		panels.Clear();
		GameObject loading = Panel("Loading", false);
		// Each field name must match the script's field exactly, spelling included, or GetField
		// returns null and Set fails.
		stage = Set(new GameObject("Stage").AddComponent<switch_stage>(),
			("keys", new[] { Panel("joystick"), Panel("buttons"), Panel("two buttons"), Panel("play") }), ("Loading", loading));
		save = new GameObject("Save").AddComponent<pre_save>();
	}

	static void Game() {
		panels.Clear();
		score = new GameObject("Score").AddComponent<Text>();
		time = new GameObject("Time").AddComponent<Text>();
		games = new GameObject("Games count").AddComponent<Text>();
		Set(new GameObject("Canvas").AddComponent<score_con>(), ("txt", score));
		de = Panel("DE slider").AddComponent<Slider>();
		dne = Panel("DNE slider").AddComponent<Slider>();
		timeSlider = Panel("time slider").AddComponent<Slider>();
		GameObject share = Panel("share"), caption = Panel("caption");
		// The prefabs are made before the spawner, which takes them as its E and NE fields.
		goodBlock = Block<E>("enemy");
		badBlock = Block<noeat>("Noeat");
		spawner = Set(new GameObject("Spwaner").AddComponent<spwaner>(), ("welocme", Panel("welcome")), ("DE", de), ("DNE", dne),
			("ov", Panel("over panel")), ("b1", b1 = Panel("classic")), ("b2", b2 = Panel("rush")), ("E", goodBlock), ("NE", badBlock),
			("Over", Sound("Over")), ("Share", share));
		cube = new GameObject("Player");
		cube.transform.position = new Vector3(5.45f, 0, 0);
		// Turned -90 degrees about z, so the stub's Translate maps a move of d along the cube's
		// own x to about (0, -d) in the world, leaving x at 5.45.
		cube.transform.rotation = Quaternion.Euler(0, 0, -90);
		// The collider makes the cube one of the bodies Engine tests for overlaps each frame.
		cube.AddComponent<Collider2D>();
		cubeScript = Set(cube.AddComponent<player>(), ("speed", 5), ("S", spawner), ("Esounds", new[] { Sound("eat 1"), Sound("eat 2") }),
			("NOeatsoun", Sound("no eat")), ("time", timeSlider));
		timer = Set(new GameObject("Timer").AddComponent<TimeCounter>(), ("quit", Panel("quit")), ("P", cubeScript), ("txt", time),
			("S", spawner), ("RS", timeSlider), ("txtTime", caption.AddComponent<Text>()));
		// Starts hidden; control_selection receives it as twoBCon, and both of its Buttons sit on
		// this one object.
		GameObject twoButtons = Panel("two-button panel", false);
		Set(twoButtons.AddComponent<twobs_release>(), ("up", twoButtons.AddComponent<Button>()), ("down", twoButtons.AddComponent<Button>()));
		Set(new GameObject("Controls").AddComponent<control_selection>(), ("twoBCon", twoButtons), ("inc", Panel("InControl")),
			("buttoms", new[] { Panel("up"), Panel("down") }), ("Player", cubeScript));
		settings = Set(new GameObject("Settings").AddComponent<Setting_con>(), ("hidsh", share), ("s1", de.gameObject), ("s2", dne.gameObject),
			("s3", timeSlider.gameObject), ("backs", Panel("back")), ("subm", Panel("submit")), ("bac2", Panel("background")), ("SC", caption));
		counter = Set(new GameObject("Games").AddComponent<achi>(), ("yxt", games));
		ads = new GameObject("Ads").AddComponent<mainADS>();
	}

	/// <summary>
	/// Every panel is recorded for Screen's shown list; it is active unless asked otherwise.
	/// </summary>
	static GameObject Panel(string name, bool active = true) {
		GameObject panel = new GameObject(name);
		panel.SetActive(active);
		panels.Add(panel);
		return panel;
	}

	static AudioSource Sound(string name) => new GameObject(name + " sound").AddComponent<AudioSource>();

	// A prefab: kept out of the scene until Instantiate copies it in.
	static GameObject Block<T>(string tag) where T : Component, new() {
		// Built as a prefab so it stays out of Engine.Objects: it neither updates nor collides,
		// and Instantiate copies its tag and components.
		GameObject block = new GameObject(tag + " block", true) { tag = tag };
		block.AddComponent<T>();
		block.AddComponent<Collider2D>();
		return block;
	}

	// Sets the script's fields as scene loading sets [SerializeField] fields.
	static T Set<T>(T script, params (string field, object value)[] fields) {
		foreach (var (field, value) in fields) {
			// NonPublic lets private [SerializeField] fields be set; the lookup uses typeof(T), so
			// a private field declared on a base class is not found.
			typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
		}
		return script;
	}
}
