/*
 * Drives whole runs of the game scene on the host's clock and checks combat: the first enemies to
 * arrive, weapons that kill or blow up enemies, ice, slicing and flying heads, and the boss fight
 * with its bar, stars, level-up and next boss. Each test starts from StartRun, moves time with
 * RunFor, RunUntil or single EngineHost.Step calls, and acts through Tap, Spawn and direct calls
 * on the game's objects.
 */
using UnityEngine;
using Xunit;

/// <summary>J5 enemy waves, J8 blasts, ice and fire, J9 the boss fight.</summary>
public class CombatTests : SceneTest
{
	[Fact]
	public void EnemiesComeFromTheRightNoticeTheHeroAndCharge()
	{
		GameScene scene = StartRun();
		// After 4.9 s of game time the test expects one or two enemies, of either of the two
		// kinds, still 10 to 14 units to the right.
		RunFor(3.3 + 1.6);
		Enemy[] enemies = Enemies();
		Assert.InRange(enemies.Length, 1, 2);
		Enemy enemy = enemies[0];
		Assert.Contains(enemy.name, new[] { "enemyThief", "enemyAdict" });
		Assert.InRange(enemy.transform.position.x, 10f, 14f);

		// The hero's position is read once; the loop steps frame by frame until the enemy sets
		// sugodMgaKapatid, and the enemy must then be 4.5 to 5.6 units from that position.
		Vector3 hero = scene.duterte.transform.position;
		while (!enemy.sugodMgaKapatid) EngineHost.Step();
		Assert.InRange(Vector3.Distance(hero, enemy.transform.position), 4.5f, 5.6f);
		// The enemy must be mirrored (negative x scale) and move more than 0.5 units left over the
		// next 0.5 s.
		Assert.True(enemy.transform.localScale.x < 0);
		float x = enemy.transform.position.x;
		RunFor(0.5);
		Assert.True(x - enemy.transform.position.x > 0.5f);
		// The meter text must match meters exactly at this frame, and more than 10 meters must
		// have passed by now.
		Assert.Equal("meters: " + scene.gameVars.meters, scene.manager.meterTxt.text);
		Assert.True(scene.gameVars.meters > 10);
	}

	[Fact]
	public void GrenadesAndRocketsBlowUpEnemiesAndMotorcyclesExplode()
	{
		GameScene scene = StartRun();
		// Weapons 2 and 6 each fire once at one enemy placed ahead; the test expects the two shots
		// to bring st_naGranada to 2.
		foreach ((int gun, string kind, float x) in new[] { (2, "enemyThief", 2.5f), (6, "enemyKiller", 4f) })
		{
			scene.duterte.equipWeapon(gun);
			Enemy enemy = Spawn(kind, x);
			Tap();
			RunFor(2.5);
			Assert.True(enemy.isDead);
		}
		Assert.Equal(2, scene.gameVars.st_naGranada);

		scene.duterte.equipWeapon(4);
		Enemy motor = Spawn("enemyMotor", 3f);
		// Three taps 0.3 s apart with weapon 4 at the motorcycle; the kill count of 3 is the two
		// earlier enemies plus the motorcycle.
		for (int i = 0; i < 3; i++) { Tap(); RunFor(0.3); }
		Assert.True(motor.isDead);
		Assert.True(InPlay("explotion2"));
		Assert.False(scene.gameVars.motorIsAlive);
		Assert.Equal(3, scene.gameVars.kills);
	}

	[Fact]
	public void IceFreezesEnemiesAndThawsTheBossAndSlicedHalvesAndHeadsFly()
	{
		GameScene scene = StartRun();
		scene.duterte.equipWeapon(7);
		Enemy thief = Spawn("enemyThief", 5f);
		Tap();
		RunFor(2);
		Assert.True(thief.isOnIce);
		Assert.Equal(1, scene.gameVars.kills);
		RunFor(1);
		Assert.False(InPlay("iceWave"));

		Enemy adict = Spawn("enemyAdict", -3f);
		int enemies = scene.gameVars.enemyCount;
		// Turning on the slice collider and stepping one frame must hide the addict, lower
		// enemyCount by one and bring out an upper half holding an object named enemyAdict.
		scene.gunSounds.TURN_ON_SLICE_COLLDER();
		EngineHost.Step();
		Assert.False(adict.gameObject.activeSelf);
		Assert.Equal(enemies - 1, scene.gameVars.enemyCount);
		GameObject upper = GameObject.Find("enemySliceUp");
		Assert.True(upper.transform.Find("enemyAdict").gameObject.activeSelf);
		Assert.True(InPlay("enemyAdictSliceDown"));
		RunFor(0.2);
		// After 0.2 s the upper half must be above the addict's cut point, and 3.3 s later neither
		// half may be in play.
		Assert.True(upper.transform.position.y > adict.sliceCutUpPnt.transform.position.y);
		RunFor(3.3);
		Assert.False(InPlay("enemySliceUp") || InPlay("enemyAdictSliceDown"));

		scene.duterte.equipedHandGun();
		// The loop has no cap: it spawns and kills one-life thieves until a kill sends a
		// head_thief into play.
		while (!InPlay("head_thief"))
		{
			Enemy target = Spawn("enemyThief", -2f);
			target.life = 1;
			Tap();
			RunFor(0.3);
			Assert.True(target.isDead);
		}

		scene.duterte.equipWeapon(7);
		scene.gameVars.generateBigBoss();
		RunFor(4.5);
		Tap();
		// Waits up to 15 s after the shot for the boss to freeze; its life must then be below 125,
		// and 20 s later it must have thawed.
		double fired = EngineHost.GameTime;
		while (!scene.boss.isOnIce && EngineHost.GameTime < fired + 15) EngineHost.Step();
		Assert.True(scene.boss.isOnIce);
		Assert.True(scene.boss.life < 125);
		RunFor(20);
		Assert.False(scene.boss.isOnIce);
	}

	/// <summary>
	/// Counts objects tagged star that are named bossStar, so other stars do not enter the boss's
	/// count.
	/// </summary>
	static int BossStars()
	{
		return System.Array.FindAll(GameObject.FindGameObjectsWithTag("star"), s => s.name == "bossStar").Length;
	}

	[Fact]
	public void TheBossDrainsItsBarAndItsDeathGivesStarsALevelAndTheNextBoss()
	{
		GameScene scene = StartRun();
		scene.duterte.equipWeapon(4);
		Enemy thief = Spawn("enemyThief", 3f);
		// Cancels the scheduled boss so that only this direct call brings one.
		scene.gameVars.CancelInvoke("generateBigBoss");
		scene.gameVars.generateBigBoss();
		Manager.BigBossSettings bar = scene.manager.bigBossSettings;
		Assert.True(bar.bigBossStats.activeSelf);
		Assert.Equal("LEVEL 1", bar.bigbossLevelTxt.text);
		Assert.Equal(1f, bar.healthBarFill.fillAmount);
		Assert.Equal(scene.sound.bigBossMusic, scene.sound.musicSource.clip);
		Tap();
		RunFor(0.3);
		Assert.True(thief.isDead);

		RunFor(4.5);
		// With weaponDamage 40, two hits leave 125 − 40 − 40 = 45 life, so the bar reads 45/125,
		// and it turns red only after the second hit.
		scene.gameVars.weaponDamage = 40;
		Tap();
		RunFor(0.3);
		Assert.NotEqual(Color.red, bar.healthBarFill.color);
		Tap();
		RunFor(0.3);
		Assert.Equal(45f / 125f, bar.healthBarFill.fillAmount, 3);
		Assert.Equal(Color.red, bar.healthBarFill.color);
		// Counted before the kill: 6.3 s after the death there must be 2 + 3·3 = 11 more boss
		// stars.
		int stars = BossStars();
		Tap();
		Tap();
		while (!scene.boss.isDead) EngineHost.Step();
		double died = EngineHost.GameTime;
		Assert.Equal(2, scene.gameVars.BIG_BOSS_LEVEL);
		Assert.False(bar.bigBossStats.activeSelf);
		RunFor(6.3);
		Assert.Equal(stars + 2 + 3 * 3, BossStars());
		Assert.False(scene.boss.gameObject.activeSelf);

		// The next boss comes 95 to 100 s later. Meanwhile no waves (the game is paused), and the
		// last wave and the run's one-off killer and motorcycle (30 to 40 s in) are sent back.
		scene.manager.gameIsPaused = true;
		// Two sweeps, one 2 s from now and one at 45 s of game time, each sending every enemy then
		// present back to the pool.
		foreach (double until in new[] { EngineHost.GameTime + 2, 45 })
		{
			RunUntil(until);
			foreach (Enemy e in Enemies()) ObjectPool.instance.PoolObject(e.gameObject);
		}
		// The boss must still be off at 94.9 s after the death and on by 100.1 s, now at level 2
		// with 175 life instead of 125.
		RunUntil(died + 94.9);
		Assert.False(scene.gameVars.BIG_BOSS_IS_ON);
		RunUntil(died + 100.1);
		Assert.True(scene.gameVars.BIG_BOSS_IS_ON);
		Assert.Equal("LEVEL 2", bar.bigbossLevelTxt.text);
		Assert.Equal(175f, scene.boss.life);
	}
}
