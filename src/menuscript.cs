/*
 * Handles the main menu buttons: starting play, quitting, the settings panel, muting and store
 * links.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class menuscript : MonoBehaviour
{

	public GameObject setting_panel;
	void Start ()
	{
	
	}

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void play()
	{
        Application.LoadLevel("vehicle selection");
        Time.timeScale = 1;
	}

	public void menu_exit()
	{
		Application.Quit();
	}

	public void setting_button()
	{
		setting_panel.SetActive (true);
	}

	public void cross_button()
	{
		setting_panel.SetActive (false);
	}

	public void mute_button()
	{
		// AudioListener.volume is global, so this silences every sound until volume_button sets it
		// back to 1.
		AudioListener.volume = 0;
	}

	public void volume_button()
	{
		AudioListener.volume = 1;
	}

	public void More()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Garvatia+Games+Studio");
	}

	public void RateUs()
	{
		// Opens the store page for this app's own bundle identifier.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
	}
	
	
}
