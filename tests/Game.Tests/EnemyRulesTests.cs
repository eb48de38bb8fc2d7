/*
 * Checks the enemy spawning limits and the damage table with the automatic waves switched off, so
 * that every wave or spawn comes from an explicit call. StartQuietRun cancels the repeating
 * generateEnemies right after StartRun; each test then calls the generate methods, moves time and
 * counts the enemies in play.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the waves and the damage rest on.</summary>
public class EnemyRulesTests : SceneTest
{
	/// <summary>A run whose waves come only when the test calls them.</summary>
	static GameScene StartQuietRun()
	{
		GameScene scene = StartRun();
		scene.gameVars.CancelInvoke("generateEnemies");
		return scene;
	}

	[Fact]
	public void WavesHoldBackWhileTheEarlyCapsAreFull()
	{
		GameScene scene = StartQuietRun();
		// At the start of the run one enemy in play already holds a wave back; at 10 meters a wave
		// adds one or two, and with four in play it adds none.
		Spawn("enemyThief", 12f);
		scene.gameVars.generateEnemies();
		RunFor(1.6);
		Assert.Single(Enemies());

		scene.gameVars.meters = 10;
		scene.gameVars.generateEnemies();
		RunFor(1.6);
		Assert.InRange(Enemies().Length, 2, 3);

		while (Enemies().Length < 4) Spawn("enemyThief", 12f);
		scene.gameVars.generateEnemies();
		RunFor(1.6);
		Assert.Equal(4, Enemies().Length);
	}

	[Fact]
	public void AddictsPastTheirLimitComeAsThievesAndKillersAndMotorcyclesOneAtATime()
	{
		GameScene scene = StartQuietRun();
		for (int i = 0; i < 3; i++) scene.gameVars.generateEnemyAdict();
		Assert.Equal(3, scene.gameVars.adictOnGame);
		// Three addicts fill the count, so the fourth call yields a thief; once meters is 100 a
		// fourth addict is allowed.
		scene.gameVars.generateEnemyAdict();
		Assert.Equal(3, Enemies("enemyAdict").Length);
		Assert.Single(Enemies("enemyThief"));
		scene.gameVars.meters = 100;
		scene.gameVars.generateEnemyAdict();
		Assert.Equal(4, Enemies("enemyAdict").Length);

		scene.gameVars.meters = 10;
		scene.gameVars.generateEnemyKillerOneAtATime();
		scene.gameVars.generateEnemyMotorAtATime();
		scene.gameVars.generateEnemyKillerOneAtATime();
		scene.gameVars.generateEnemyMotorAtATime();
		RunFor(0.1);
		Assert.Single(Enemies("enemyKiller"));
		Assert.Single(Enemies("enemyMotor"));
		// Nine in all: four addicts and one thief, plus two for each pair of calls, though only
		// one killer and one motorcycle exist.
		Assert.Equal(5 + 2 + 2, Enemies().Length);

		RunFor(6.3);
		scene.gameVars.generateEnemyKillerOneAtATime();
		Assert.Single(Enemies("enemyKiller"));
		// Only after this kill does the next call add another killer; the count of 2 includes the
		// one just hit.
		Enemies("enemyKiller")[0].minusLife(Enemies("enemyKiller")[0].gameObject, false, false, false, true);
		scene.gameVars.generateEnemyKillerOneAtATime();
		Assert.Equal(2, Enemies("enemyKiller").Length);
	}

	[Fact]
	public void EachHitTakesTheFirstDamageThatMatches()
	{
		GameScene scene = StartQuietRun();
		Enemy thief = Spawn("enemyThief", 3f);
		GameObject laser = new GameObject("laser") { tag = "laser" };
		GameObject wave = new GameObject("rapidWave") { tag = "rapidWave" };
		scene.gameVars.weaponDamage = 2;
		(GameObject hit, bool bato, bool blast, bool big, float damage)[] hits =
		{
			(laser, true, true, true, 6), (laser, false, true, true, 25), (wave, false, true, true, 75),
			(thief.gameObject, false, true, true, 40), (thief.gameObject, false, true, false, 10), (thief.gameObject, false, false, false, 2),
		};
		foreach (var h in hits)
		{
			thief.life = 1000;
			thief.minusLife(h.hit, h.bato, h.blast, h.big);
			Assert.Equal(1000 - h.damage, thief.life);
		}
		// Moved to x = 6, the same laser hit with bato set costs 3 (2 from weaponDamage plus 1)
		// instead of 6.
		lorravelTools.setGameObjectX(thief.gameObject, 6f);
		thief.minusLife(laser, true);
		Assert.Equal(1000 - 2 - 1, thief.life);
	}
}
