using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from fresh prefs and time, loads its own scene, creates what the scene holds and
/// reads what the game prints.
/// </summary>
public abstract class SceneTest
{
	readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Console.SetOut(output);
	}

	protected string[] Printed()
	{
		return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	protected static GameObject Make(string name, string tag = "Untagged", bool active = true)
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// A level as its scene holds it: GameStat with its hidden panels, and the AdMob object.
	/// </summary>
	protected static GameStat Level(string level)
	{
		Application.LoadLevel(level);
		GameStat stat = Make("GameStat").AddComponent<GameStat>();
		stat.failed_panel = Make("failed_panel", active: false);
		stat.complete_panel = Make("complete_panel", active: false);
		stat.pause_panel = Make("pause_panel", active: false);
		Make("Admob", "Admob").AddComponent<AdmobAds>();
		return stat;
	}
}
