/*
 * Ends enemies that enter this object's trigger and, once the watched AI character's health is
 * zero, checks the level's goal and schedules GameStat.complete three seconds later.
 * OnTriggerEnter zeroes the enemy's health, lowers statScript.enemiesNo and sets flag again, so
 * Update runs its goal check once per kill. Per-level objects are found by tag at startup, each
 * only in the level that uses it.
 */
using UnityEngine;
using Invector;

public class actionOfSuperPower : MonoBehaviour {

    public GameObject health;
	private GameObject box;
	private GameObject diamond1;
	private GameObject diamond2;
	private GameObject diamond3;
	private GameObject book;
	private GameObject sword;
	private GameObject boss;
	public bool flag = true;
	public v_AIController AI;
	public GameStat statScript;
	void Awake()
	{
		if (Application.loadedLevelName == "Level8") 
		{
			// Found in Awake because completeScript.Start hides the sword, and FindWithTag does
			// not return inactive objects.
			sword = GameObject.FindWithTag("sword");
		}
	}
    void Start()
    {
        health = GameObject.Find("healthBar");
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
		if (Application.loadedLevelName == "Level10") 
		{
			boss = GameObject.Find ("Boss1");
		}

    }

	void Update()
	{
		if (flag && AI.GetComponent<Invector.vCharacter> ().currentHealth == 0) 
		{
			flag = false;
			if (Application.loadedLevelName == "Level10") 
			{
				// In Level10, one enemy left brings in the boss and none left finishes the level.
				if (statScript.enemiesNo == 1)
				{
					boss.SetActive(true);
				}
				if (statScript.enemiesNo == 0)
				{
					Invoke("level_complete",3f);
				}
			}

			if (statScript.enemiesNo == 0) 
			{
				if(Application.loadedLevelName != "Level4" && Application.loadedLevelName != "Level5" &&
				   Application.loadedLevelName != "Level6" && Application.loadedLevelName != "Level8")
				{
					Invoke("level_complete",3f);
				}
				else
				{
					// Levels 4 and 5 also need their box or diamonds hidden, which boxVanish and
					// diamondscript do on player contact, and Level6 needs its book hidden; Level8
					// reveals the sword instead.
					if(Application.loadedLevelName == "Level4" && !box.activeInHierarchy)
					{
						Invoke("level_complete",3f);
					}
					else if(Application.loadedLevelName == "Level5" && !diamond1.activeInHierarchy && !diamond2.activeInHierarchy && !diamond3.activeInHierarchy)
					{
						Invoke("level_complete",3f);
					}
					if(Application.loadedLevelName == "Level6" && !book.activeInHierarchy)
					{
						Invoke("level_complete",3f);
					}
					else if (Application.loadedLevelName == "Level8")
					{

						sword.SetActive(true);
					}
				}
			}

		}
	}

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Enemy" && Application.loadedLevelName != "Level10")
        {
			obj.GetComponent<Invector.vCharacter>().currentHealth = 0;
			flag = true;
            statScript.enemiesNo--;
            print("Kill");
		}
    }

	void level_complete()
	{
		statScript.complete();
	}



}
