/*
 * Plays a level's flow around its fighting: the opening that shows the chosen car and holds time,
 * pause, the score and unlock prefs set on completion, the delayed failed panel, the countdown,
 * and the ad shown on each way out. Each test builds its scene, plays it through Engine.Frame and
 * Engine.Run, and reads objects, prefs, Time.timeScale and printed lines. Prefs outlive LoadLevel,
 * so values carry from one Level call to the next within a test.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A level's opening, pause, complete, failed, countdown and the ads on leaving it.
public class LevelFlowTests : SceneTest
{
	/// <summary>
	/// Four active cars and a hidden objective, played one frame so that Awake and Start have run;
	/// the player pref must be set before calling.
	/// </summary>
	static show_car_on_level Opening()
	{
		Application.LoadLevel("Level1");
		show_car_on_level opening = Make("opening").AddComponent<show_car_on_level>();
		opening.players = Enumerable.Range(1, 4).Select(n => Make("car" + n)).ToArray();
		opening.objective = Make("objective", active: false);
		Engine.Frame();
		return opening;
	}

	[Fact]
	public void OpeningShowsTheChosenCarAndHoldsTimeUntilOk()
	{
		PlayerPrefs.SetString("player", "car3");
		show_car_on_level opening = Opening();
		Assert.Equal(new[] { false, false, true, false }, opening.players.Select(p => p.activeSelf));
		Assert.True(opening.objective.activeSelf);
		// With timeScale 0, deltaTime is 0 too, so the engine clock and any pending Invoke stand
		// still until ok.
		Assert.Equal(0, Time.timeScale);
		opening.ok();
		Assert.False(opening.objective.activeSelf);
		Assert.Equal(1, Time.timeScale);

		// A pref that names no car leaves the scene's cars as they are.
		PlayerPrefs.SetString("player", "car5");
		Assert.All(Opening().players, p => Assert.True(p.activeSelf));
	}

	[Fact]
	public void PauseFreezesTimeAndResumeRestartsIt()
	{
		GameStat stat = Level("Level1");
		stat.pause();
		Assert.True(stat.pause_panel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		stat.resume();
		Assert.False(stat.pause_panel.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CompleteAddsScoreAndUnlocksUpToTheLevelButNotInLevel10()
	{
		PlayerPrefs.SetInt("score", 2000);
		GameStat stat = Level("Level3");
		// Completing adds 1000 to score, taking 2000 to 3000, and raises Levelslocked to 3 for
		// Level3; Level2 then leaves 3 as it is, and Level10 leaves 9.
		stat.complete();
		Assert.True(stat.complete_panel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(3000, PlayerPrefs.GetInt("score"));
		Assert.Equal(3, PlayerPrefs.GetInt("Levelslocked"));

		Level("Level2").complete();
		Assert.Equal(3, PlayerPrefs.GetInt("Levelslocked"));
		PlayerPrefs.SetInt("Levelslocked", 9);
		Level("Level10").complete();
		Assert.Equal(9, PlayerPrefs.GetInt("Levelslocked"));
		Assert.Equal(5000, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void FailedPanelShowsThreeSecondsLater()
	{
		GameStat stat = Level("Level1");
		failedScript failed = Make("failed").AddComponent<failedScript>();
		failed.statScript = stat;
		Engine.Frame();
		failed.level_failed();
		// Run(2.9f) is 174 frames, or 2,900,058 µs at 16,667 µs a frame; six more frames make
		// 3,000,060 µs, so the two runs fall either side of three seconds.
		Engine.Run(2.9f);
		Assert.False(stat.failed_panel.activeSelf);
		Engine.Run(0.1f);
		Assert.True(stat.failed_panel.activeSelf);
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsThenFailsAtZero()
	{
		Application.LoadLevel("Level1");
		timerscriptt countdown = Make("countdown").AddComponent<timerscriptt>();
		countdown.timetext = Make("time_text").AddComponent<Text>();
		countdown.time = 65.5f;
		countdown.level_failed = Make("level_failed", active: false);
		countdown.timer = Make("timer");
		Engine.Frame();
		Assert.Equal("01:05", countdown.timetext.text);
		// Counting the first frame, 3,925 frames make about 65.42 s, short of 65.5; six more
		// frames make about 65.52 s.
		Engine.Run(65.4f);
		Assert.Equal("00:00", countdown.timetext.text);
		Assert.False(countdown.level_failed.activeSelf);
		Engine.Run(0.1f);
		Assert.True(countdown.level_failed.activeSelf);
		Assert.False(countdown.timer.activeSelf);
	}

	[Fact]
	public void LeavingALevelLoadsItsSceneAndShowsTheNextAdOfTheRotation()
	{
		// adsCounter is static and outlives scenes and tests, so it is reset here so that the
		// rotation starts at its first ad.
		GameStat.adsCounter = 0;
		Time.timeScale = 0;
		Level("Level2").restart();
		Assert.Equal("Level Selection", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Level("Level2").pause_home();
		Assert.Equal("Main Menu", Application.loadedLevelName);
		// No Chartboost ad is cached yet, so its turn caches one.
		Assert.False(Chartboost.hasInterstitial(CBLocation.Default));
		Level("Level2").next();
		Assert.Equal("Level Selection", Application.loadedLevelName);
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));

		// Six exits in all: Unity Ads, AdMob, a Chartboost turn that only caches, then Unity Ads,
		// AdMob and a Chartboost turn that shows the cached ad and uncaches it, so five lines
		// print.
		Level("Level2").next();
		Level("Level2").next();
		Level("Level2").next();
		Assert.False(Chartboost.hasInterstitial(CBLocation.Default));
		Assert.Equal(new[] { "Unity Ads: ad shown", "AdMob: interstitial shown", "Unity Ads: ad shown",
			"AdMob: interstitial shown", "Chartboost: interstitial shown" }, Printed());
	}
}
