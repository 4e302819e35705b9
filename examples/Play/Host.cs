// The host that plays Unity's part: it builds each scene's objects in code, as the scene would hold
// them, runs frames of 1/30 s and turns the player's typed lines into clicks, keys and the joystick.
// Places and sizes are its own; clips and art are blank placeholders.
using System;
using System.Globalization;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Click and key run one frame after acting, so the scene reacts and any scene load they ask for
/// happens before the next line; steer runs no frame.
/// </summary>
public static class Host {
	const float FrameTime = 1 / 30f;

	public static void Start() {
		// Set before Reset, which ends by building scene 0 through it; calling Start again is a
		// restart.
		Engine.Build = Build;
		Engine.Reset();
	}

	public static void Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
		case "click":
			// Words after the method name become int arguments: "click Menu LevelSelected 2"
			// passes 2.
			Click(words[1], words[2], words.Skip(3).Select(n => (object)int.Parse(n)).ToArray());
			Engine.Frame(FrameTime);
			break;
		case "key":
			Engine.Press(Enum.Parse<KeyCode>(words[1]));
			Engine.Frame(FrameTime);
			break;
		case "steer":
			// The on-screen joystick, which is the device's part.
			SharkLogic shark = GameObject.Find("Shark").GetComponent<SharkLogic>();
			// No frame runs: the values stay until the next steer and take effect during later
			// frames.
			shark.xValue = Number(words[1]);
			shark.yValue = Number(words[2]);
			break;
		case "wait":
			// Seconds become whole frames: wait 0.5 runs 15 frames, and anything under half a
			// frame runs none.
			for (int i = (int)Math.Round(Number(words[1]) / FrameTime); i > 0; i--)
				Engine.Frame(FrameTime);
			break;
		case "show":
			Console.WriteLine("scene " + Engine.scene);
			Console.WriteLine("objects: " + string.Join(", ", Engine.all.Where(g => g.activeInHierarchy).GroupBy(g => g.name)
				.Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
			foreach (Text t in Engine.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t))
				Console.WriteLine("text " + t.gameObject.name + ": " + t.text);
			break;
		default:
			Console.WriteLine("commands: click OBJECT METHOD [NUMBER] | key Escape | steer X Y | wait SECONDS | show");
			break;
		}
	}

	// As a UI button's On Click does.
	static void Click(string name, string method, object[] args) {
		// Find skips inactive objects, so a button on a hidden panel cannot be clicked.
		GameObject target = GameObject.Find(name);
		if (!target)
			Console.WriteLine("no active object " + name);
		else if (!target.components.Any(c => Engine.Send(c, method, args)))
			Console.WriteLine(name + " has no " + method);
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Any index but 0 to 4 builds nothing, leaving only the objects kept across loads.
	/// </summary>
	static void Build(int scene) {
		if (scene == 0)
			MainMenu();
		else if (scene == 1)
			Make("Loading").AddComponent<Loading>();
		else if (scene == 2)
			Game();
		else if (scene == 3)
			Make("LevelCompleted").AddComponent<LevelCompleted>();
		else if (scene == 4)
			Make("LevelFailed").AddComponent<LevelFailed>();
	}

	/// <summary>
	/// The parent is set first, so x, y and z are local to it.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static void MainMenu() {
		// The managers are its children, so keeping this one root across loads keeps them all.
		GameObject global = Make("GlobalGameObject");
		global.AddComponent<GlobalGameObject>();
		GameObject sound = Make("SoundManager", global);
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>().soundToPlay = new AudioClip("click", 0.2f);
		GameObject music = Make("MusicManager", global);
		// The clip is set before the scene's Awake pass, so the music plays as soon as its
		// AudioSource wakes.
		music.AddComponent<AudioSource>().clip = new AudioClip("music", 120);
		music.AddComponent<MusicManager>();
		Make("AdsInAppManager", global).AddComponent<AdsInappManager>();
		Make("CrossPromotion", global).AddComponent<CrossPromotion>();

		MainMenuUIManager menu = Make("Menu").AddComponent<MainMenuUIManager>();
		menu.mainMenu = Make("MainMenuPanel", menu.gameObject);
		menu.selectLevel = Make("LevelSelectPanel", menu.gameObject, false);
		menu.nextArrow = Make("NextArrow", menu.selectLevel);
		menu.previousArrow = Make("PreviousArrow", menu.selectLevel, false);
		menu.levelGameObjects = new GameObject[12];
		menu.locks = new GameObject[12];
		// Two pages of six: Level1 to Level6 start active and Level7 to Level12 inactive, matching
		// the shown NextArrow and the hidden PreviousArrow.
		for (int i = 0; i < 12; i++) {
			menu.levelGameObjects[i] = Make("Level" + (i + 1), menu.selectLevel, i < 6);
			menu.locks[i] = Make("Lock" + (i + 1), menu.levelGameObjects[i]);
		}

		PopUpManager popUps = Make("PopupCanvas").AddComponent<PopUpManager>();
		popUps.popUp = Make("PopUp", popUps.gameObject, false);
		popUps.popUpHeadingText = Make("PopUpHeading", popUps.popUp).AddComponent<Text>();
		popUps.popUpMessageText = Make("PopUpMessage", popUps.popUp).AddComponent<Text>();
		popUps.applicationQuitPopUp = Make("QuitPopUp", popUps.gameObject, false);
	}

	// The shark starts at the origin facing +z; the fish swim loops around its line ahead.
	static void Game() {
		GameObject manager = Make("ScriptManager");
		GameLogic logic = manager.AddComponent<GameLogic>();
		MainGameUIManager ui = manager.AddComponent<MainGameUIManager>();
		manager.AddComponent<AudioSource>();
		ui.pauseCanvas = Make("PauseCanvas", null, false);
		ui.text_timer = Make("Timer").AddComponent<Text>();
		ui.scoreCounter = Make("ScoreCounter").AddComponent<Text>();
		ui.instructionsScreen = Make("InstructionsScreen", null, false);
		ui.instructionsText = Make("InstructionsText", ui.instructionsScreen).AddComponent<Text>();
		ui.screams = new[] { new AudioClip("scream1", 1), new AudioClip("scream2", 1) };
		ui.clickSound = new AudioClip("click", 0.2f);
		ui.eatingSound = new[] { new AudioClip("eating1", 0.5f), new AudioClip("eating2", 0.5f) };

		// Originals for Instantiate only: under an inactive holder they take no part in the scene.
		GameObject originals = Make("Originals", null, false);
		// Each kind gets spheres of radius 0.5 and 2.5, neither of them a trigger, so they touch
		// only the mouth's trigger. The original is itself active, so a copy made by Instantiate,
		// which has no parent, is live at once.
		Func<string, GameObject> fish = kind => {
			GameObject f = Make(kind, originals);
			f.tag = kind;
			f.AddComponent<splineMove>();
			Make("SmallCollider", f).AddComponent<SphereCollider>().radius = 0.5f;
			Make("LargeCollider", f).AddComponent<SphereCollider>().radius = 2.5f;
			return f;
		};
		logic.turtle = fish("Turtle");
		logic.ray = fish("Ray");
		logic.globefish = fish("Globefish");
		logic.nemo = fish("Nemo");
		logic.tuna = fish("Tuna");
		logic.jellyfish = fish("Jellyfish");
		logic.humans = new[] { fish("Human") };
		logic.paths = new PathManager[4];
		// Four loops at z 10, 16, 22 and 28, each through four waypoints 1.2 from its centre:
		// Path2's are (1.2, 0, 16), (0, 1.2, 16), (-1.2, 0, 16) and (0, -1.2, 16).
		for (int i = 0; i < logic.paths.Length; i++) {
			GameObject path = Make("Path" + (i + 1), null, true, 0, 0, 10 + 6 * i);
			logic.paths[i] = path.AddComponent<PathManager>();
			logic.paths[i].waypoints = new[] { Make("Waypoint", path, true, 1.2f).transform, Make("Waypoint", path, true, 0, 1.2f).transform,
				Make("Waypoint", path, true, -1.2f).transform, Make("Waypoint", path, true, 0, -1.2f).transform };
		}
		logic.spawnPoints = new Transform[6];
		for (int i = 0; i < logic.spawnPoints.Length; i++)
			logic.spawnPoints[i] = Make("SpawnPoint", null, true, i % 2 == 0 ? -6 : 6, 0, 10 + 4 * i).transform;
		logic.fishParent = Make("Fishes").transform;

		GameObject shark = Make("Shark");
		SharkLogic sharkLogic = shark.AddComponent<SharkLogic>();
		sharkLogic.speed = 3;
		shark.AddComponent<Animation>();
		// The mouth's trigger, 1.5 ahead with radius 1, touches a fish's large sphere once their
		// centres are under 3.5 apart; because it shares the shark's root, it never touches the
		// shark.
		GameObject mouth = Make("EatingTransform", shark, true, 0, 0, 1.5f);
		mouth.AddComponent<AutoBiteLogic>();
		SphereCollider bite = mouth.AddComponent<SphereCollider>();
		bite.isTrigger = true;
		bite.radius = 1;
		sharkLogic.eatingTransform = mouth.transform;
		sharkLogic.bloodSplatter = Make("BloodSplatter", originals);
		Make("Camera", null, true, 0, 5, -10).AddComponent<SmoothFollow>().target = shark.transform;
	}
}
