/*
 * Checks the main menu's buttons and Escape key, and the level selection that unlocks levels from
 * the Levelslocked pref and starts the one chosen. Each test loads its scene, wires the script's
 * fields, and plays a frame so that Start has run. It then calls button handlers and reads scene
 * names, Time.timeScale, AudioListener.volume, button states and printed lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The main menu and the level selection.
public class MenuTests : SceneTest
{
	static menuscript Menu()
	{
		Application.LoadLevel("Main Menu");
		menuscript menu = Make("menu").AddComponent<menuscript>();
		menu.setting_panel = Make("setting_panel", active: false);
		Engine.Frame();
		return menu;
	}

	[Fact]
	public void PlayLoadsVehicleSelectionAndExitOrEscapeQuits()
	{
		// Set to 0 to show that play restores it.
		Time.timeScale = 0;
		Menu().play();
		Assert.Equal("vehicle selection", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);

		menuscript menu = Menu();
		menu.menu_exit();
		// A frame with no key pressed comes first. Escape is then pressed: Input.Press shows up in
		// GetKeyDown on the next frame only, which gives the second quit line.
		Engine.Frame();
		Assert.Equal(new[] { "Application.Quit" }, Printed());
		Input.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(2, Printed().Count(l => l == "Application.Quit"));
	}

	[Fact]
	public void SettingsPanelOpensAndClosesAndSoundMutes()
	{
		menuscript menu = Menu();
		menu.setting_button();
		Assert.True(menu.setting_panel.activeSelf);
		menu.mute_button();
		Assert.Equal(0, AudioListener.volume);
		menu.volume_button();
		Assert.Equal(1, AudioListener.volume);
		menu.cross_button();
		Assert.False(menu.setting_panel.activeSelf);
	}

	[Fact]
	public void StoreLinksOpenTheDeveloperPageAndThisAppsPage()
	{
		// bundleIdentifier is static and stays set for later tests; the rate page is expected to
		// end with it.
		Application.bundleIdentifier = "com.example.cars";
		menuscript menu = Menu();
		menu.More();
		menu.RateUs();
		Assert.StartsWith("Application.OpenURL https://play.google.com/store/apps/developer?id=", Printed()[0]);
		Assert.Equal("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.cars", Printed()[1]);
	}

	[Fact]
	public void LevelSelectionUnlocksSavedLevelsAndStartsTheChosenOne()
	{
		// Levelslocked 2 unlocks indexes 0 to 2, that is three levels, hiding their locks and
		// making their buttons interactable; the rest stay locked.
		PlayerPrefs.SetInt("Levelslocked", 2);
		Application.LoadLevel("Level Selection");
		LevelsScript levels = Make("levels").AddComponent<LevelsScript>();
		levels.Levels = Enumerable.Range(1, 10).Select(n => Make(n.ToString())).ToArray();
		levels.LockedLevels = Enumerable.Range(1, 10).Select(n => Make("lock" + n)).ToArray();
		levels.objective_panel_array = Enumerable.Range(1, 10).Select(n => Make("objective" + n, active: false)).ToArray();
		foreach (GameObject level in levels.Levels) level.AddComponent<Button>().interactable = false;
		levels.start_button = Make("start");
		Button start = levels.start_button.AddComponent<Button>();
		levels.loading_panel = Make("loading_panel", active: false);
		Engine.Frame();
		Assert.False(start.interactable);
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i > 2), levels.LockedLevels.Select(l => l.activeSelf));
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i <= 2), levels.Levels.Select(l => l.GetComponent<Button>().interactable));

		// The host selects a level's button before calling get_button; choosing index 1 after
		// index 2 leaves only index 1's objective panel shown.
		EventSystem.current.SetSelectedGameObject(levels.Levels[2]);
		levels.get_button();
		Assert.True(levels.objective_panel_array[2].activeSelf);
		Assert.True(start.interactable);
		EventSystem.current.SetSelectedGameObject(levels.Levels[1]);
		levels.get_button();
		Assert.Equal(new[] { levels.objective_panel_array[1] }, levels.objective_panel_array.Where(o => o.activeSelf));

		Input.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.Contains("Application.Quit", Printed());
		// start loads Level2, the level at index 1 chosen last; the loading panel's reference
		// still reads active after LoadLevel has cleared the scene.
		levels.start();
		Assert.True(levels.loading_panel.activeSelf);
		Assert.Equal("Level2", Application.loadedLevelName);
		levels.back();
		Assert.Equal("vehicle selection", Application.loadedLevelName);
	}
}
