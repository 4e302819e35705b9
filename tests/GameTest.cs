// What the tests share: a fresh start of the host in scene 0, its typed commands, and what it printed.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the engine stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
	readonly StringWriter output = new StringWriter();

	protected GameTest() {
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Host.Start();
	}

	protected string Log { get { return output.ToString(); } }

	protected string LastLine(string part) { return Log.Split('\n').Last(l => l.Contains(part)).Trim(); }

	protected static void Run(params string[] lines) {
		foreach (string line in lines)
			Host.Run(line);
	}

	protected static void Wait(double seconds) { Run("wait " + seconds.ToString(CultureInfo.InvariantCulture)); }

	// Frames go by until the condition holds, for a minute of game time at most.
	protected static void WaitUntil(Func<bool> done) {
		for (int i = 0; i < 1800 && !done(); i++)
			Wait(1 / 30.0);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static bool Shown(string name) { return Find(name); }

	protected static string TextOf(string name) { return Find(name).GetComponent<Text>().text; }

	protected static int Count(string name) { return Engine.all.Count(g => g.name == name && g.activeInHierarchy); }

	// A level chosen on the level select; Loading then loads the game.
	protected static void StartLevel(int level) {
		Run("click Menu PlayPressed", "click Menu LevelSelected " + level);
		Wait(0.1);
	}

	// A screen reached the way its own job's test reaches it, for its buttons' sake.
	protected static void Enter(int scene) {
		Wait(0.1);
		SceneManager.LoadScene(scene);
		Wait(0.1);
	}
}
