/*
 * Runs the level selection screen: it unlocks buttons up to the saved Levelslocked index, shows
 * the chosen level's objective and loads that level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class LevelsScript : MonoBehaviour
{
	public GameObject[] Levels;
	public GameObject[] LockedLevels;
	public GameObject[] objective_panel_array;
	public GameObject start_button;
	private int levelNumber;
	private int prev;
	public GameObject loading_panel;
	public static int adsCounter = 0;

	void Start()
	{
		start_button.GetComponent<Button>().interactable = false;

		int locked_level = PlayerPrefs.GetInt("Levelslocked");

		// The bound is inclusive: a saved 3 enables buttons 0 to 3, and a missing key reads as 0,
		// which still opens the first level.
		for (int i = 0; i <= locked_level; i++)
		{
				LockedLevels[i].SetActive(false);
				Levels[i].GetComponent<Button>().interactable = true;
		}
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void get_button()
	{
		objective_panel_array[prev].SetActive(false);
		// Assigning name renames this object after the pressed button; a button named 4 shows
		// panel index 3, and start then loads Level4.
		name = EventSystem.current.currentSelectedGameObject.name;
				print (name);
				levelNumber = int.Parse(name);
				prev = levelNumber - 1;
				objective_panel_array [levelNumber - 1].SetActive (true);

		start_button.GetComponent<Button> ().interactable = true;
		
	}

	public void start()
	{
		loading_panel.SetActive (true);
		Application.LoadLevel("Level" + name);
	}

	public void back()
	{
		Application.LoadLevel("vehicle selection");
	}
}
