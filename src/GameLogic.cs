/*
 * Runs one round of the selected level. Start reads the level number stored under "levelSelected",
 * starts timed spawns of five of each creature, and writes the first counter text. Each creature
 * is instantiated from its prefab at a spawn point, given a random path from paths for its
 * splineMove, and placed under fishParent. The kill counters are public and are changed outside
 * this class. Spawn re-creates a creature by tag and then refreshes the counter text, while Update
 * checks the level's win rule every frame. WinGame and LoseGame each wait three seconds of scaled
 * time before loading a result scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SWS;
using System.Collections;

public class GameLogic : MonoBehaviour
{
	//Score
	public int humansKilled;
	/// <summary>
	/// CheckScore and CalculateScores both read the per-type counters. For levels 6, 8, 10, 11 and
	/// 12, CalculateScores also lowers some of them toward fixed caps, so a counter may hold less
	/// than the number of kills that raised it.
	/// </summary>
	public int turtlesKilled;
	public int raysKilled;
	public int nemosKilled;
	public int jellyfishKilled;
	public int tunasKilled;
	public int globefishKilled;

	/// <summary>
	/// Only levels 1, 6 and 7 use this running total, in both the win check and the counter text.
	/// </summary>
	[HideInInspector]
	public int totalKills;

	//Logic for each flow wise level completion
	private int level;

	//Paths for fishes to follow
	public PathManager[] paths;

	public GameObject turtle;
	public GameObject ray;
	public GameObject globefish;
	public GameObject nemo;
	public GameObject tuna;
	public GameObject jellyfish;

	//array of human types
	public GameObject[] humans;
	/// <summary>
	/// Humans in the opening wave take these points in index order. Every other spawn picks one at
	/// random.
	/// </summary>
	public Transform[] spawnPoints;

	//fish parent in game hierarchy
	public Transform fishParent;

	//logic for sequential spawns Start
	private int spawnPos;

	void Start()
	{
		// PlayerPrefs.GetInt returns 0 when the key is missing. Level 0 matches no branch in
		// CheckScore or CalculateScores, so no win rule runs and the counter text is never set.
		level = PlayerPrefs.GetInt ("levelSelected");
		Debug.Log (level);
		SpawnFishesStart ();
		// Shows the starting counter before any creature appears, e.g. "0/3" on level 1 with all
		// counters still 0.
		CalculateScores ();
	}

	// Update is called once per frame
	void Update ()
	{
		CheckScore ();
	}

	/// <summary>
	/// Each level's rule compares counters only. Rules written with == need the exact count, while
	/// rules written with &gt; accept any larger count. Level 12 needs all seven counters above 2,
	/// i.e. 3 each, which matches the 21 shown by CalculateScores.
	/// </summary>
	public void CheckScore()
	{
		if (level == 1) {

			if (totalKills == 3) {

				StartCoroutine (WinGame ());
			}
		} 
		else if (level == 2) {

			if (tunasKilled == 3) {

				StartCoroutine (WinGame ());
			}
		} 
		else if (level == 3) {

			if (raysKilled == 2) 
			{

				StartCoroutine (WinGame ());
			}
		} 
		else if (level == 4) {

			if (turtlesKilled == 5) {

				StartCoroutine (WinGame ());
			}
		} 
		else if (level == 5) {

			if (humansKilled == 1) {

				StartCoroutine (WinGame ());
			}
		} 
		else if (level == 6) {

			// At least 5 kills in all, of which at least 2 are humans.
			if (totalKills > 4 && humansKilled > 1) {

				StartCoroutine (WinGame ());
			}
		} 
		else if (level == 7) {

			if (totalKills == 10) {

				StartCoroutine (WinGame ());
			}
		} 
		else if (level == 8) {

			// At least 4 nemos and 7 turtles, the same values CalculateScores caps these counters
			// at.
			if (nemosKilled > 3 && turtlesKilled > 6) {

				StartCoroutine (WinGame ());
			}
		} 
		else if (level == 9) {

			if (globefishKilled == 12) {

				StartCoroutine (WinGame ());
			}
		} 
		else if (level == 10) {

			// At least 5 jellyfish, 2 turtles and 2 humans, which sum to the 9 shown on the
			// counter.
			if (jellyfishKilled > 4 && turtlesKilled > 1 && humansKilled > 1) {

				StartCoroutine (WinGame ());
			}
		} 
		else if (level == 11) {

			// At least 3 turtles, 3 jellyfish, 3 globefish and 2 tunas, 11 in all, matching the
			// counter.
			if (turtlesKilled > 2 && jellyfishKilled > 2 && globefishKilled > 2 && tunasKilled > 1) {

				StartCoroutine (WinGame ());
			}
		} 
		else if (level == 12) {

			if (turtlesKilled > 2 && tunasKilled > 2 && jellyfishKilled > 2 && nemosKilled > 2 && globefishKilled > 2 && raysKilled > 2 && humansKilled > 2) {

				StartCoroutine (WinGame ());
			}
		}
	}

	//WinGame Coroutine
	public IEnumerator WinGame()
	{

		// WaitForSeconds follows Time.timeScale, so while the pause menu holds it at 0 this delay
		// does not advance.
		yield return new WaitForSeconds (3f);
		SceneManager.LoadScene(3);
	}
	//LoseGame Coroutine
	public IEnumerator LoseGame()
	{

		// MainGameUIManager starts this when its countdown reaches zero, so the coroutine runs on
		// that component while this class only supplies the method.
		yield return new WaitForSeconds (3f);
		SceneManager.LoadScene(4);
	}

	//In game Fishes spawn Start
	void SpawnFishesStart()
	{
		// Starts five coroutines per creature type, 35 in all. The five of one type share the same
		// delay, so they appear together, from 0.5 s for turtles and humans up to 3 s for rays.
		for (int i = 0; i < 5; i++) {

			StartCoroutine (waitSpawnTurtle ());
		}

		for (int i = 0; i < 5; i++) {

			StartCoroutine (waitSpawnGlobefish ());
		}
		for (int i = 0; i < 5; i++) {

			StartCoroutine (waitSpawnTuna ());
		}
		for (int i = 0; i < 5; i++) {

			StartCoroutine (waitSpawnJellyfish ());
		}			
		for (int i = 0; i < 5; i++) {

			StartCoroutine (waitSpawnNemo ());
		}
		for (int i = 0; i < 5; i++) {

			StartCoroutine (waitSpawnRay ());
		}	
		for (int i = 0; i < 5; i++) {

			StartCoroutine (waitSpawnHuman ());
		}
	}

	//In game Respawn Function
	public void Spawn(string tag)
	{
		// Tags are compared exactly. A tag that matches none of the seven cases spawns nothing but
		// still refreshes the counter at the end.
		if (tag == "Human") {

			// Position and rotation come from two separate random draws, so a creature can take
			// the facing of a different spawn point than the one it appears at. Random.Range with
			// int bounds excludes the upper bound, which keeps every index inside its array.
			GameObject fish = Instantiate (humans [Random.Range (0, humans.Length)],spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
			// The prefab must carry a splineMove; otherwise GetComponent returns null and setting
			// pathContainer throws.
			fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
			fish.transform.parent = fishParent.transform;
		}

		if (tag == "Globefish") {	
			
			GameObject fish = Instantiate (globefish,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
			fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
			fish.transform.parent = fishParent.transform;
		}

		if (tag == "Ray") {

			GameObject fish = Instantiate (ray,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
			fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
			fish.transform.parent = fishParent.transform;

		}

		if (tag == "Jellyfish") {

			GameObject fish = Instantiate (jellyfish,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
			fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
			fish.transform.parent = fishParent.transform;
		}			
		if (tag == "Nemo") {

			GameObject fish = Instantiate (nemo,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
			fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
			fish.transform.parent = fishParent.transform;

		}
		if (tag == "Turtle") {

			GameObject fish = Instantiate (turtle,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
			fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
			fish.transform.parent = fishParent.transform;
		}	
		if (tag == "Tuna") {
			
			GameObject fish = Instantiate (tuna,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
			fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
			fish.transform.parent = fishParent.transform;

		}

		// Runs after the creature is placed, so the text reflects whatever counter changes were
		// made before Spawn was called.
		CalculateScores ();
	}

	//In game level wise Score Calculation
	public void CalculateScores()
	{
		// Writes the level's progress to scoreCounter on the MainGameUIManager that shares this
		// GameObject.
		if (level == 1) {

			GetComponent<MainGameUIManager> ().scoreCounter.text = totalKills + "/3";
		} 
		else if (level == 2) {

			GetComponent<MainGameUIManager> ().scoreCounter.text = tunasKilled + "/3";		
		} 
		else if (level == 3) {
			
			GetComponent<MainGameUIManager> ().scoreCounter.text = raysKilled + "/2";
		} 
		else if (level == 4) {
			
			GetComponent<MainGameUIManager> ().scoreCounter.text = turtlesKilled + "/5";
		} 
		else if (level == 5) {

			GetComponent<MainGameUIManager> ().scoreCounter.text = humansKilled + "/1";
		} 
		else if (level == 6) {

			// Each call lowers totalKills by one when it is above 5, and humansKilled by one when
			// it is above 2. With at most one kill between calls they therefore stay at 5 and 2;
			// e.g. a sixth kill makes 6, and this call brings it back to 5.
			if (totalKills > 5) {

				totalKills --;
			}
			if (humansKilled > 2) {

				humansKilled --;
			}

			// Shows the total, of which at most 3 may be other than humans, over 5.
			GetComponent<MainGameUIManager> ().scoreCounter.text = Mathf.Min (totalKills, 3 + humansKilled) + "/5";
		} 
		else if (level == 7) {

			GetComponent<MainGameUIManager> ().scoreCounter.text = (totalKills) + "/10";
		} 
		else if (level == 8) {

			// Same one-step cap as level 6, here holding nemos at 4 and turtles at 7.
			if (nemosKilled > 4) {

				nemosKilled --;
			}

			if (turtlesKilled > 7) {

				turtlesKilled --;
			}

			// Caps are 4 nemos and 7 turtles; e.g. 4 + 7 shows 11/11.
			GetComponent<MainGameUIManager> ().scoreCounter.text = (nemosKilled + turtlesKilled) + "/11";
		}
		else if (level == 9) {

			GetComponent<MainGameUIManager> ().scoreCounter.text = (globefishKilled) + "/12";
		}
		else if (level == 10) {

			// Caps of 5 jellyfish, 2 turtles and 2 humans make the sum top out at the 9 shown.
			if (jellyfishKilled > 5) {

				jellyfishKilled --;
			}

			if (turtlesKilled > 2) {

				turtlesKilled --;
			}

			if (humansKilled > 2) {

				humansKilled --;
			}

			GetComponent<MainGameUIManager> ().scoreCounter.text = (jellyfishKilled + turtlesKilled + humansKilled) + "/9";
		}
		else if (level == 11) {

			// Caps of 3 turtles, 3 jellyfish, 3 globefish and 2 tunas sum to the 11 shown.
			if (turtlesKilled > 3) {

				turtlesKilled --;
			}
			if (jellyfishKilled > 3) {

				jellyfishKilled --;
			}
			if (globefishKilled > 3) {

				globefishKilled --;
			}
			if (tunasKilled > 2) {

				tunasKilled --;
			}

			GetComponent<MainGameUIManager> ().scoreCounter.text = (turtlesKilled + jellyfishKilled + tunasKilled + globefishKilled) + "/11";
		}
		else if (level == 12) {

			// Seven counters, each capped at 3, give at most 21.
			if (turtlesKilled > 3) {

				turtlesKilled --;
			}
			if (tunasKilled > 3) {

				tunasKilled --;
			}
			if (globefishKilled > 3) {

				globefishKilled --;
			}
			if (jellyfishKilled > 3) {

				jellyfishKilled --;
			}
			if (nemosKilled > 3) {

				nemosKilled --;
			}
			if (humansKilled > 3) {

				humansKilled --;
			}
			if (raysKilled > 3) {

				raysKilled --;
			}

			GetComponent<MainGameUIManager> ().scoreCounter.text = (turtlesKilled + tunasKilled + globefishKilled + jellyfishKilled + humansKilled + raysKilled + nemosKilled) + "/21";
		}
	}

	//Single fish spawner coroutines for loop 
	IEnumerator waitSpawnHuman()
	{
		yield return new WaitForSeconds (0.5f);
		// spawnPos starts at 0 and rises after each human, so the five opening human coroutines
		// use spawn points 0 to 4 in turn. spawnPoints therefore needs at least five entries.
		GameObject fish = Instantiate (humans [Random.Range (0, humans.Length)],spawnPoints[spawnPos].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
		fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
		fish.transform.parent = fishParent.transform;
		spawnPos++;
	}

	IEnumerator waitSpawnTurtle()
	{
		yield return new WaitForSeconds (0.5f);
		// The remaining wave spawners differ only in prefab and delay, and draw position, rotation
		// and path at random as Spawn does.
		GameObject fish = Instantiate (turtle,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
		fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
		fish.transform.parent = fishParent.transform;
	}

	IEnumerator waitSpawnTuna()
	{
		yield return new WaitForSeconds (1f);
		GameObject fish = Instantiate (tuna,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
		fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
		fish.transform.parent = fishParent.transform;
	}

	IEnumerator waitSpawnJellyfish()
	{
		yield return new WaitForSeconds (1.5f);
		GameObject fish = Instantiate (jellyfish,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
		fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
		fish.transform.parent = fishParent.transform;
	}							

	IEnumerator waitSpawnNemo()
	{
		yield return new WaitForSeconds (2f);
		GameObject fish = Instantiate (nemo,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
		fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
		fish.transform.parent = fishParent.transform;
	}

	IEnumerator waitSpawnGlobefish()
	{
		yield return new WaitForSeconds (2.5f);
		GameObject fish = Instantiate (globefish,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
		fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
		fish.transform.parent = fishParent.transform;
	}
	IEnumerator waitSpawnRay()
	{
		yield return new WaitForSeconds (3f);
		GameObject fish = Instantiate (ray,spawnPoints[Random.Range(0, spawnPoints.Length)].position, spawnPoints[Random.Range(0, spawnPoints.Length)].rotation);
		fish.GetComponent<splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
		fish.transform.parent = fishParent.transform;
	}

}
