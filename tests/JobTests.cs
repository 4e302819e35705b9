// One test a job of ../shared/jobs.md, through the host's scenes, clicks, keys, joystick and waits.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from a new GameTest: the saved PlayerPrefs are deleted and the host is
/// restarted in the main menu.
/// </summary>
public class JobTests : GameTest {
	[Fact]
	public void FirstStartWritesDefaultsOnceAndRestartsKeepSavedProgress() {
		Assert.Equal(0, PlayerPrefs.GetInt("level1Locked"));
		for (int level = 2; level <= 12; level++)
			Assert.Equal(1, PlayerPrefs.GetInt("level" + level + "Locked"));
		// These are time limits in seconds; level 1's 250 s shows as 04:10 on the game's timer.
		float[] limits = { 250, 300, 350, 400, 450, 500, 600, 650, 700, 700, 700, 700 };
		for (int level = 1; level <= 12; level++)
			Assert.Equal(limits[level - 1], PlayerPrefs.GetFloat("level" + level + "Time"));
		// The defaults reach the file, not only memory, so a restart reads them back.
		Assert.True(File.Exists(PlayerPrefs.path));

		// Progress a finished level 1 left saved, then a restart.
		PlayerPrefs.SetInt("level2Locked", 0);
		// Saved before the restart because Reset rereads the file; Lock2 being hidden afterwards
		// shows that the defaults were not written over it.
		PlayerPrefs.Save();
		Host.Start();
		Run("click Menu PlayPressed");
		Assert.False(Shown("Lock2"));
		Assert.True(Shown("Lock3"));
	}

	[Fact]
	public void PlayOpensTheLevelSelectWithItsLocks() {
		Run("click Menu PlayPressed");
		Assert.True(Shown("LevelSelectPanel"));
		Assert.False(Shown("MainMenuPanel"));
		Assert.False(Shown("Lock1"));
		Assert.True(Shown("Lock2"));
		// LastLine takes the latest log line that holds the word, so this checks the icon's final
		// state.
		Assert.Contains("[ads] interstitial ad asked for", Log);
		Assert.Equal("[cross-promotion] icon hidden", LastLine("icon"));
	}

	[Fact]
	public void NextAndPreviousTurnTheLevelPages() {
		Run("click Menu PlayPressed", "click Menu NextArrowPressed");
		Assert.True(Shown("Level7") && Shown("Level12") && Shown("PreviousArrow"));
		Assert.False(Shown("Level1") || Shown("Level6") || Shown("NextArrow"));
		Run("click Menu PreviousArrowPressed");
		Assert.True(Shown("Level1") && Shown("Level6") && Shown("NextArrow"));
		Assert.False(Shown("Level7") || Shown("Level12") || Shown("PreviousArrow"));
	}

	[Fact]
	public void AnOpenLevelIsSavedAndLoadsThroughTheLoadingScene() {
		Run("click Menu PlayPressed", "click Menu LevelSelected 1");
		Assert.Equal(1, PlayerPrefs.GetInt("levelSelected"));
		// The click's own frame applies the load it asked for, so Loading is already the scene;
		// after one more frame, Loading has moved on to the game.
		Assert.Equal(1, Engine.scene);
		Wait(1 / 30.0);
		Assert.Equal(2, Engine.scene);
	}

	[Fact]
	public void ALockedLevelShowsThePopUpAndLoadsNothing() {
		Run("click Menu PlayPressed", "click Menu LevelSelected 2");
		// A second of frames shows that the load is not merely late.
		Wait(1);
		Assert.Equal(0, Engine.scene);
		Assert.Equal("Level Locked", TextOf("PopUpHeading"));
		Assert.Equal("Please complete previous levels to unlock this level", TextOf("PopUpMessage"));
	}

	[Fact]
	public void EscapeGoesBackToTheMenuThenAsksToQuit() {
		Run("click Menu PlayPressed", "key Escape");
		Assert.True(Shown("MainMenuPanel"));
		Assert.False(Shown("LevelSelectPanel") || Shown("QuitPopUp"));
		Assert.Equal("[cross-promotion] icon shown", LastLine("icon"));
		Run("key Escape");
		Assert.True(Shown("QuitPopUp"));
	}

	[Fact]
	public void MenuLinksAskTheAdManager() {
		Run("click Menu MoreGamesPressed", "click Menu RateUsPressed", "click Menu PrivacyButtonPressed");
		Assert.Contains("[ads] more apps asked for", Log);
		Assert.Contains("[ads] rate us asked for", Log);
		Assert.Contains("[ads] privacy policy asked for", Log);
	}

	[Fact]
	public void AGameStartsWithTheLevelsInstructionsTimerAndFish() {
		StartLevel(1);
		Assert.Contains("[audio] MusicManager pauses music", Log);
		Assert.True(Shown("InstructionsScreen"));
		Assert.Equal("Catch any 3 fishes", TextOf("InstructionsText"));
		Assert.Equal("04:10", TextOf("Timer"));
		Assert.Equal("0/3", TextOf("ScoreCounter"));
		// By three seconds, each of the seven kinds has five copies, and a Ray copy moves along
		// its path.
		Wait(3);
		foreach (string kind in new[] { "Turtle", "Ray", "Globefish", "Nemo", "Tuna", "Jellyfish", "Human" })
			Assert.Equal(5, Count(kind + "(Clone)"));
		Vector3 before = Find("Ray(Clone)").transform.position;
		Wait(0.5);
		Assert.NotEqual(before, Find("Ray(Clone)").transform.position);
	}

	[Fact]
	public void TheCountdownRunsAndItsEndLoadsLevelFailed() {
		StartLevel(1);
		Run("click ScriptManager InstructionsPlayButtonPressed");
		Assert.False(Shown("InstructionsScreen"));
		// Half a second off 250 already reads 04:09.
		Wait(0.5);
		Assert.Equal("04:09", TextOf("Timer"));
		// With 0.5 s already gone, 251 s more passes the 250 s limit; the timer must then hold
		// still for a second while the game scene stays, and the failed screen follows within
		// another second.
		Wait(251);
		// The countdown has stopped at its end, so the lose sequence is started once.
		string end = TextOf("Timer");
		Wait(1);
		Assert.Equal(2, Engine.scene);
		Assert.Equal(end, TextOf("Timer"));
		Wait(1);
		Assert.Equal(4, Engine.scene);
	}

	[Fact]
	public void TheJoystickAndButtonsMoveTheSharkAndTheCameraFollows() {
		StartLevel(1);
		Transform shark = Find("Shark").transform;
		Run("steer 0 1");
		Wait(1);
		// One second of forward steer at speed 3 gives z of about 3, to one decimal place; a
		// second of reverse then moves it only one unit back.
		Assert.Equal(3, shark.position.z, 1);
		Run("steer 0 -1");
		Wait(1);
		Assert.Equal(2, shark.position.z, 1);
		Run("steer 1 0");
		Wait(1);
		// One second of full right turn leaves the heading at 50 degrees.
		Assert.Equal(50, shark.eulerAngles.y, 0);
		Run("steer 0 0", "click Shark OnPointerDownMoveUp");
		Wait(1);
		Run("click Shark OnPointerUpMoveUp", "click Shark OnPointerDownMoveDown");
		Wait(0.5);
		Run("click Shark OnPointerUpMoveDown");
		Wait(1);
		// One second up and half a second down leave y at 0.5, and the last second, with no button
		// held, must not change it.
		Assert.Equal(0.5, shark.position.y, 1);
		Wait(3);
		Vector3 behind = shark.position - Find("Camera").transform.position;
		// After three more seconds, the camera trails by more than 9.9 along the shark's
		// horizontal heading, as it was built 10 behind.
		Assert.True(behind.x * shark.forward.x + behind.z * shark.forward.z > 9.9);
	}

	[Fact]
	public void ACatchCountsOnceIsHeldThenRemovedAndRespawned() {
		StartLevel(1);
		Run("click ScriptManager InstructionsPlayButtonPressed", "click Shark BiteAttackButtonPressed");
		Assert.Contains("PA_SharkBiteClip", Log);
		Assert.DoesNotContain("Change", Log);
		Wait(3);
		// Marks where the log stood, so the later bite-clip check sees only a bite made after
		// steering into the fish.
		int steered = Log.Length;
		Run("steer 0 1");
		Transform mouth = Find("EatingTransform").transform;
		WaitUntil(() => TextOf("ScoreCounter") != "0/3");
		Run("steer 0 0");
		GameObject held = Assert.Single(mouth.children).gameObject;
		Assert.Equal("1/3", TextOf("ScoreCounter"));
		// There are six active copies of the caught kind: the one held in the mouth plus five
		// more, so a replacement has spawned while it is held.
		Assert.Equal(6, Count(held.name));
		Assert.Contains("PA_SharkBiteClip", Log.Substring(steered));
		Assert.Contains("[audio] ScriptManager plays eating1", Log);
		Assert.True(Count("BloodSplatter(Clone)") > 0);
		Wait(2.1);
		Assert.Contains("[audio] ScriptManager plays eating2", Log);
		// The fish is destroyed by now, so it reads as false.
		Assert.False(held);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeReplayOrLeave() {
		StartLevel(1);
		Wait(1);
		// The shark is steering forward before the pause, so frozen positions show that time
		// stopped, not that the shark stood still.
		Run("click ScriptManager InstructionsPlayButtonPressed", "steer 0 1", "key Escape");
		Assert.True(Shown("PauseCanvas"));
		Assert.Contains("[ads] interstitial ad asked for", Log.Substring(Log.IndexOf("pauses music")));
		string timer = TextOf("Timer");
		Vector3 shark = Find("Shark").transform.position, fish = Find("Turtle(Clone)").transform.position;
		// For two seconds with time stopped, the timer, the shark and the fish must not change.
		Wait(2);
		Assert.Equal(timer, TextOf("Timer"));
		Assert.Equal(shark, Find("Shark").transform.position);
		Assert.Equal(fish, Find("Turtle(Clone)").transform.position);
		Run("click ScriptManager resumeClicked");
		Assert.False(Shown("PauseCanvas"));
		Wait(1);
		Assert.NotEqual(timer, TextOf("Timer"));
		// Replay passes through Loading, scene 1, to a new game whose timer starts again at 04:10.
		Run("click ScriptManager pauseClicked", "click ScriptManager replayClicked");
		Assert.Equal(1, Engine.scene);
		Wait(0.1);
		Assert.Equal(2, Engine.scene);
		Assert.Equal("04:10", TextOf("Timer"));
		Run("click ScriptManager mainMenuClicked");
		Assert.Equal(0, Engine.scene);
		Assert.Equal("[audio] MusicManager resumes music", LastLine("music"));
		// Building the menu again must not leave two sets of global managers.
		Assert.Equal(1, Count("SoundManager"));
	}

	[Fact]
	public void ALevelWonUnlocksTheNextAndItsScreenLeadsOn() {
		StartLevel(1);
		Run("click ScriptManager InstructionsPlayButtonPressed", "steer 0 1");
		// Steering straight ahead catches three fish before time runs out, which wins the level.
		WaitUntil(() => Engine.scene != 2);
		Assert.Equal(3, Engine.scene);
		Assert.Equal(0, PlayerPrefs.GetInt("level2Locked"));
		Assert.Equal("[audio] MusicManager resumes music", LastLine("music"));
		Assert.Contains("[cross-promotion] interstitial asked for", Log);
		Run("click LevelCompleted moreAppsClicked");
		Assert.Contains("[ads] more apps asked for", Log);
		Run("click LevelCompleted nextMissionClicked");
		// Next mission selects level 2 and goes through Loading.
		Assert.Equal(2, PlayerPrefs.GetInt("levelSelected"));
		Assert.Equal(1, Engine.scene);
		// Enter brings the completed screen back for each of its other buttons.
		Enter(3);
		Run("click LevelCompleted replayClicked");
		Assert.Equal(1, Engine.scene);
		Enter(3);
		Run("click LevelCompleted mainMenuClicked");
		Assert.Equal(0, Engine.scene);
	}

	[Fact]
	public void ALevelFailedScreenReplaysTheSameLevel() {
		StartLevel(1);
		// The failed screen is reached by loading it directly, not by letting time run out.
		Enter(4);
		Assert.Equal("[audio] MusicManager resumes music", LastLine("music"));
		Assert.Contains("[ads] interstitial ad asked for", Log.Substring(Log.IndexOf("resumes music")));
		Run("click LevelFailed moreAppsClicked");
		Assert.Contains("[ads] more apps asked for", Log);
		Run("click LevelFailed replayClicked");
		Assert.Equal(1, Engine.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("levelSelected"));
		Enter(4);
		Run("click LevelFailed mainMenuClicked");
		Assert.Equal(0, Engine.scene);
	}
}
