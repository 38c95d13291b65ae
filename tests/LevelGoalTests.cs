/*
 * Plays a level's goals: enemies whose deaths count toward completing it, the per-level extras
 * that kills reveal or that must be picked up first, the power bar with its super power, and the
 * statue that completes Level8. Helpers build the enemies, pickups and super power with their
 * references wired. The tests lower currentHealth for the player's hits and deliver contacts
 * through Engine.Collide and Engine.Trigger, then read panels, prefs and object states over
 * counted frames.
 */
using Invector;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Kills and level goals, pickups, the super power and the statue.
public class LevelGoalTests : SceneTest
{
	/// <summary>
	/// completeScript and the level's enemies, each counting its death with enemyDeathScript.
	/// </summary>
	static completeScript Goal(GameStat stat, int enemies)
	{
		completeScript goal = Make("completeScript").AddComponent<completeScript>();
		goal.statScript = stat;
		for (int n = 1; n <= enemies; n++)
		{
			GameObject enemy = Make("enemy" + n, "Enemy");
			enemy.AddComponent<v_AIController>();
			enemy.AddComponent<enemyDeathScript>().script = goal;
		}
		return goal;
	}

	// The player's hits.
	static void Kill(int enemy)
	{
		// Find sees active objects only, so the enemy must still be active; for a hidden one it
		// returns null and this line throws.
		GameObject.Find("enemy" + enemy).GetComponent<v_AIController>().currentHealth = 0;
	}

	static GameObject Pickup(string name, string tag)
	{
		GameObject pickup = Make(name, tag);
		// MapMarker lets the tests check that picking an item up also switches off its minimap
		// marker.
		pickup.AddComponent<MapMarker>();
		return pickup;
	}

	static super_power_script Power(GameStat stat, GameObject enemy)
	{
		actionOfSuperPower action = Make("super_power", "super_power").AddComponent<actionOfSuperPower>();
		action.statScript = stat;
		// The enemy gets its controller here, so the caller passes a bare object; the power bar
		// starts empty.
		action.AI = enemy.AddComponent<v_AIController>();
		super_power_script power = Make("super_power_script").AddComponent<super_power_script>();
		power.super_power_button = Make("super_power_button");
		power.super_power_button.AddComponent<Button>();
		power.power = Make("power");
		power.power.AddComponent<Image>().fillAmount = 0;
		return power;
	}

	[Fact]
	public void EachDeathCountsOnceAndTheLastCompletesThreeSecondsLater()
	{
		GameStat stat = Level("Level1");
		completeScript goal = Goal(stat, 2);
		Engine.Frame();
		Kill(1);
		// Sixty frames with health at 0 still count only one death.
		Engine.Run(1);
		Assert.Equal(1, goal.enemies);
		Kill(2);
		// 174 frames fall short of three seconds after the last death and 12 more pass it; a score
		// of 1000 shows exactly one completion.
		Engine.Run(2.9f);
		Assert.False(stat.complete_panel.activeSelf);
		Engine.Run(0.2f);
		Assert.True(stat.complete_panel.activeSelf);
		Assert.Equal(1000, PlayerPrefs.GetInt("score"));

		// Pausing and resuming over the complete panel completes nothing more.
		stat.pause();
		stat.resume();
		Engine.Run(4);
		Assert.Equal(1000, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void Level4WaitsForTheBoxAndLevel8ShowsTheSwordInstead()
	{
		GameStat stat = Level("Level4");
		GameObject box = Pickup("box", "box");
		box.AddComponent<boxVanish>();
		Goal(stat, 1);
		Engine.Frame();
		Kill(1);
		// Four seconds after the kill, Level4 has not completed; it completes only once the player
		// has touched the box.
		Engine.Run(4);
		Assert.False(stat.complete_panel.activeSelf);
		Engine.Collide(box, Make("player", "Player"));
		Engine.Run(3.1f);
		Assert.True(stat.complete_panel.activeSelf);

		stat = Level("Level8");
		GameObject sword = Pickup("sword", "sword");
		Goal(stat, 1);
		Engine.Frame();
		Assert.False(sword.activeSelf);
		Kill(1);
		Engine.Run(4);
		Assert.True(sword.activeSelf);
		Assert.False(stat.complete_panel.activeSelf);
	}

	[Fact]
	public void Level9DiamondsAndLevel10BossShowOnKills()
	{
		GameStat stat = Level("Level9");
		GameObject[] diamonds = { Pickup("diamond1", "diamond1"), Pickup("diamond2", "diamond2") };
		Goal(stat, 2);
		Engine.Frame();
		// The diamonds are hidden by the first frame and shown by the frame after the first of two
		// kills; Boss1 likewise shows within six frames of one kill.
		Assert.All(diamonds, d => Assert.False(d.activeSelf));
		Kill(1);
		Engine.Frame();
		Assert.All(diamonds, d => Assert.True(d.activeSelf));

		stat = Level("Level10");
		GameObject boss = Make("Boss1");
		Goal(stat, 2);
		Engine.Frame();
		Assert.False(boss.activeSelf);
		Kill(1);
		Engine.Run(0.1f);
		Assert.True(boss.activeSelf);
	}

	[Fact]
	public void PlayerPicksUpTheBoxAndADiamondThatRefillsTheBar()
	{
		Level("Level5");
		GameObject box = Pickup("box", "box");
		box.AddComponent<boxVanish>();
		GameObject diamond = Pickup("diamond1", "diamond1");
		diamond.AddComponent<diamondscript>();
		Image bar = Make("fill", "fill").AddComponent<Image>();
		bar.fillAmount = 0.3f;
		Engine.Frame();
		// Only a Player contact counts: an enemy touching the diamond leaves it active.
		Engine.Collide(diamond, Make("enemy", "Enemy"));
		Assert.True(diamond.activeSelf);

		GameObject player = Make("player", "Player");
		Engine.Collide(box, player);
		Engine.Collide(diamond, player);
		Assert.False(box.activeSelf);
		Assert.False(box.GetComponent<MapMarker>().enabled);
		Assert.False(diamond.activeSelf);
		Assert.False(diamond.GetComponent<MapMarker>().enabled);
		Assert.Equal(1, bar.fillAmount);
	}

	[Fact]
	public void FullBarFiresTheSuperPowerThatKillsTheLastEnemyAndCompletes()
	{
		GameStat stat = Level("Level1");
		GameObject enemy = Make("enemy", "Enemy");
		super_power_script power = Power(stat, enemy);
		Button button = power.super_power_button.GetComponent<Button>();
		// 990 frames leave the button disabled and 30 more enable it, so the bar fills between
		// 16.5 and 17 s; the test never sets power.super_power, so it must be filled in during the
		// run.
		Engine.Run(16.5f);
		Assert.False(power.super_power.activeSelf);
		Assert.False(button.interactable);
		Engine.Run(0.5f);
		Assert.True(button.interactable);

		power.on_super_power();
		Assert.Equal(0, power.power.GetComponent<Image>().fillAmount);
		Assert.False(button.interactable);
		Engine.Frame();
		// Trigger delivers OnTriggerEnter to the super power object at once, outside any frame,
		// adding a Collider to the enemy if it has none.
		Engine.Trigger(power.super_power, enemy);
		Assert.Equal(0, enemy.GetComponent<v_AIController>().currentHealth);
		Assert.Equal(0, stat.enemiesNo);
		Engine.Run(1.2f);
		Assert.True(power.super_power.activeSelf);
		Engine.Run(0.1f);
		Assert.False(power.super_power.activeSelf);
		// The object still shows after 1.2 s but is gone by 1.3 s; completion lands between 2.8
		// and 3.1 s after the kill.
		Engine.Run(1.5f);
		Assert.False(stat.complete_panel.activeSelf);
		Engine.Run(0.3f);
		Assert.True(stat.complete_panel.activeSelf);
	}

	[Fact]
	public void SuperPowerSparesLevel10AndLeavesLevel5ToItsDiamonds()
	{
		GameStat stat = Level("Level10");
		GameObject enemy = Make("enemy", "Enemy");
		super_power_script power = Power(stat, enemy);
		Engine.Frame();
		power.on_super_power();
		Engine.Frame();
		Engine.Trigger(power.super_power, enemy);
		Assert.Equal(100, enemy.GetComponent<v_AIController>().currentHealth);
		Assert.Equal(1, stat.enemiesNo);

		stat = Level("Level5");
		enemy = Make("enemy", "Enemy");
		power = Power(stat, enemy);
		GameObject[] diamonds = { Make("diamond1", "diamond1"), Make("diamond2", "diamond2"), Make("diamond3", "diamond3") };
		Engine.Frame();
		// The diamonds are hidden only after the first frame, so setup saw all three; with
		// diamond3 still active, killing the last enemy does not complete Level5 within four
		// seconds.
		diamonds[0].SetActive(false);
		diamonds[1].SetActive(false);
		power.on_super_power();
		Engine.Frame();
		Engine.Trigger(power.super_power, enemy);
		Engine.Run(4);
		Assert.Equal(0, stat.enemiesNo);
		Assert.False(stat.complete_panel.activeSelf);
	}

	[Fact]
	public void TouchingTheStatueCompletesTwoSecondsLater()
	{
		GameStat stat = Level("Level8");
		GameObject sword = Pickup("sword", "sword");
		sword.AddComponent<swordScript>().statScript = stat;
		Engine.Frame();
		Engine.Collide(sword, Make("player", "Player"));
		Assert.False(sword.activeSelf);
		Assert.False(sword.GetComponent<MapMarker>().enabled);
		// 114 frames stop short of two seconds after the touch, and 12 more pass it.
		Engine.Run(1.9f);
		Assert.False(stat.complete_panel.activeSelf);
		Engine.Run(0.2f);
		Assert.True(stat.complete_panel.activeSelf);
	}
}
