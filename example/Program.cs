// The start: plays Level1 as Unity would, doing the host's part through the engine stand-in. It creates
// what the scene holds, wires the public fields as the Inspector would, and plays the level to its end.
using System;
using System.Linq;
using Invector;
using UnityEngine;
using UnityEngine.UI;

static GameObject Make(string name, string tag = "Untagged", bool active = true)
{
	GameObject o = new GameObject(name) { tag = tag };
	o.SetActive(active);
	return o;
}

// The vehicle selection scene's choice.
PlayerPrefs.SetString("player", "car2");
Application.LoadLevel("Level1");

GameStat stat = Make("GameStat").AddComponent<GameStat>();
stat.failed_panel = Make("failed_panel", active: false);
stat.complete_panel = Make("complete_panel", active: false);
stat.pause_panel = Make("pause_panel", active: false);

show_car_on_level opening = Make("show_car_on_level").AddComponent<show_car_on_level>();
opening.players = Enumerable.Range(1, 4).Select(n => Make("car" + n)).ToArray();
opening.objective = Make("objective", active: false);

completeScript goal = Make("completeScript").AddComponent<completeScript>();
goal.statScript = stat;
v_AIController[] enemies = Enumerable.Range(1, 2).Select(n =>
{
	GameObject enemy = Make("enemy" + n, "Enemy");
	enemy.AddComponent<enemyDeathScript>().script = goal;
	return enemy.AddComponent<v_AIController>();
}).ToArray();

timerscriptt countdown = Make("timerscriptt").AddComponent<timerscriptt>();
countdown.timetext = Make("time_text").AddComponent<Text>();
countdown.time = 120;
countdown.level_failed = Make("level_failed", active: false);
countdown.timer = Make("timer");

Make("Admob", "Admob").AddComponent<AdmobAds>();

Engine.Frame();
opening.ok();
// The player's hits.
foreach (v_AIController enemy in enemies) enemy.currentHealth = 0;
Engine.Run(3.5f);

Console.WriteLine("car shown: " + string.Join(", ", opening.players.Where(p => p.activeSelf).Select(p => p.name)));
Console.WriteLine("timer: " + countdown.timetext.text);
Console.WriteLine("complete panel shown: " + stat.complete_panel.activeSelf);
Console.WriteLine("score: " + PlayerPrefs.GetInt("score"));
Console.WriteLine("Levelslocked: " + PlayerPrefs.GetInt("Levelslocked"));
stat.next();
Console.WriteLine("loaded: " + Application.loadedLevelName);
