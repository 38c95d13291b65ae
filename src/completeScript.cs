/*
 * Watches the remaining-enemy count and calls GameStat.complete three seconds after a level's goal
 * is met. Start copies the count from GameStat and hides objects that must appear later.
 * enemyDeathScript lowers enemies on each death, and Update checks it every frame until flag is
 * cleared by scheduling completion.
 */
using UnityEngine;
using Invector;

public class completeScript : MonoBehaviour
{
	public v_AIController AI;
	public GameObject[] against;
	public GameStat statScript;
	public int enemies;
	private int i;
	private GameObject box;
	private GameObject diamond1;
	private GameObject diamond2;
	private GameObject diamond3;
	private GameObject book;
	private GameObject sword;
	private GameObject diamond1Oflevel9;
	private GameObject diamond2Oflevel9;
	private GameObject boss;
	public bool flag = true;
	void Start ()
	{
		against = GameObject.FindGameObjectsWithTag("Enemy");
		// Copies the count set in GameStat.Awake. enemyDeathScript decrements this copy, not enemiesNo.
		enemies = statScript.enemiesNo;
		if (Application.loadedLevelName == "Level4") 
		{
			box = GameObject.FindWithTag("box");
		}
		if (Application.loadedLevelName == "Level5") 
		{
			diamond1 = GameObject.FindWithTag("diamond1");
			diamond2 = GameObject.FindWithTag("diamond2");
			diamond3 = GameObject.FindWithTag("diamond3");
		}
		if (Application.loadedLevelName == "Level6") 
		{
			book = GameObject.FindWithTag("book");
		}
		if (Application.loadedLevelName == "Level8")
		{
			sword = GameObject.FindWithTag("sword");
			// The sword and the Level9 diamonds start hidden and are shown later, by the goal
			// check or by enemyDeathScript.
			sword.SetActive(false);
		}
		if (Application.loadedLevelName == "Level9") 
		{
			diamond1Oflevel9 = GameObject.FindWithTag("diamond1");
			diamond2Oflevel9 = GameObject.FindWithTag("diamond2");
			diamond1Oflevel9.SetActive(false);
			diamond2Oflevel9.SetActive(false);
		}
		if (Application.loadedLevelName == "Level10") 
		{
			boss = GameObject.Find ("Boss1");
			boss.SetActive(false);
		}
	}

	void Update ()
	{
		// flag turns false only when completion is scheduled, so this Update schedules it at most
		// once per level.
		if (flag)
		{
			// Runs every frame while one enemy remains, so the boss stays active.
			if (Application.loadedLevelName == "Level10" && enemies == 1) 
			{
				boss.SetActive(true);
			}
			if (enemies == 0) {
				// Any level not named here finishes on the enemy count alone.
				if (Application.loadedLevelName != "Level4" && 
				    Application.loadedLevelName != "Level5" &&
				    Application.loadedLevelName != "Level6" &&
				    Application.loadedLevelName != "Level8") {
					flag = false;
					Invoke ("level_complete", 3f);
				} else {
					// Example: in Level5 with no enemies but diamond3 still active, nothing
					// happens until the player touches it and diamondscript hides it; the check
					// passes on the next frame.
					if (Application.loadedLevelName == "Level4" && !box.activeInHierarchy) {
						flag = false;
						Invoke ("level_complete", 3f);
					} else if (Application.loadedLevelName == "Level5" && !diamond1.activeInHierarchy && !diamond2.activeInHierarchy && !diamond3.activeInHierarchy) {
						flag = false;
						Invoke ("level_complete", 3f);
					} else if (Application.loadedLevelName == "Level6" && !book.activeInHierarchy) {
							print ("Complete");
							flag = false;
							Invoke ("level_complete", 3f);
					} else if (Application.loadedLevelName == "Level8") 
					{
							sword.SetActive(true);
					}

				}

			}


		}
	}

	 public void level_complete()
	{
		statScript.complete();
	}
}
