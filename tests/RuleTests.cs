// The rules that the jobs rest on: the twelve levels' goals and counters, unlocks, and the bite's range.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest {
	// Catches as "Kind*count", some past their cap: all but the last leave the goal one short, and
	// the last meets it.
	[Theory]
	[InlineData(1, "Ray Tuna Human", 3)]
	[InlineData(2, "Tuna*3", 3)]
	[InlineData(3, "Ray*2", 2)]
	[InlineData(4, "Turtle*5", 5)]
	[InlineData(5, "Human", 1)]
	[InlineData(6, "Tuna*4 Human*2", 5)]
	[InlineData(7, "Nemo*10", 10)]
	[InlineData(8, "Turtle*8 Nemo*4", 11)]
	[InlineData(9, "Globefish*12", 12)]
	[InlineData(10, "Jellyfish*6 Turtle*2 Human*2", 9)]
	[InlineData(11, "Turtle*4 Jellyfish*3 Globefish*3 Tuna*2", 11)]
	[InlineData(12, "Turtle*4 Tuna*3 Globefish*3 Jellyfish*3 Nemo*3 Human*3 Ray*3", 21)]
	public void ACounterIsFullExactlyWhenTheLevelsGoalIsMet(int level, string catches, int goal) {
		PlayerPrefs.SetInt("levelSelected", level);
		Enter(2);
		// Expands each "Kind*count" item into that many copies of Kind, and an item without '*'
		// into a single copy; for example, "Tuna*4 Human*2" becomes four Tuna followed by two
		// Human.
		string[] kinds = catches.Split(' ').SelectMany(c => Enumerable.Repeat(c.Split('*')[0], c.Contains('*') ? int.Parse(c.Split('*')[1]) : 1)).ToArray();
		AutoBiteLogic mouth = Find("EatingTransform").GetComponent<AutoBiteLogic>();
		// Every catch but the last is parented to the mouth, with a 1/30 s wait after each one.
		foreach (string kind in kinds.Take(kinds.Length - 1)) {
			mouth.ChangeParent(new GameObject(kind) { tag = kind });
			Wait(1 / 30.0);
		}
		Assert.Equal((goal - 1) + "/" + goal, TextOf("ScoreCounter"));
		// While the counter is one short of the goal, 3.5 s must pass without leaving scene 2.
		Wait(3.5);
		Assert.Equal(2, Engine.scene);
		mouth.ChangeParent(new GameObject(kinds.Last()) { tag = kinds.Last() });
		Assert.Equal(goal + "/" + goal, TextOf("ScoreCounter"));
		// Once the goal is met, 3.1 s is enough to reach scene 3.
		Wait(3.1);
		Assert.Equal(3, Engine.scene);
		// The scream is logged exactly when a Human was among the catches.
		Assert.Equal(kinds.Contains("Human"), Log.Contains("[audio] SoundManager plays scream"));
		Assert.Equal("click", Find("SoundManager").GetComponent<SoundManager>().soundToPlay.name);
	}

	[Fact]
	public void NextMissionNeverGoesPastLevel12() {
		PlayerPrefs.SetInt("levelSelected", 11);
		Enter(3);
		Assert.Equal(0, PlayerPrefs.GetInt("level12Locked"));
		// From level 11 the click selects 12; repeating it from level 12 keeps 12.
		Run("click LevelCompleted nextMissionClicked");
		Assert.Equal(12, PlayerPrefs.GetInt("levelSelected"));
		Enter(3);
		Run("click LevelCompleted nextMissionClicked");
		Assert.Equal(12, PlayerPrefs.GetInt("levelSelected"));
	}

	[Fact]
	public void TheButtonsTakeAFishOnlyInRange() {
		StartLevel(1);
		AutoBiteLogic mouth = Find("EatingTransform").GetComponent<AutoBiteLogic>();
		// A press with nothing in range must spawn no splatter.
		Run("click Shark SnapAttackButtonPressed");
		Assert.Equal(0, Count("BloodSplatter(Clone)"));
		Run("steer 0 1");
		// Steers forward until the mouth reports a fish in biting range.
		WaitUntil(() => mouth.bitingRange);
		Run("steer 0 0", "click Shark SnapAttackButtonPressed");
		Assert.Equal("1/3", TextOf("ScoreCounter"));
		Assert.Single(mouth.transform.children);
		Assert.Contains("PA_SharkSnapClip", Log);
		Assert.Equal(1, Count("BloodSplatter(Clone)"));
		// Steering the other way for a second yields a second splatter with no further press.
		Run("steer 0 -1");
		Wait(1);
		Assert.Equal(2, Count("BloodSplatter(Clone)"));
	}
}
