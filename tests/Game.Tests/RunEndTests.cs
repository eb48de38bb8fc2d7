/*
 * These tests cover scoring during a run and how a run ends. Stars fly to the hero and count as
 * badges, and kills past the highscore raise the best-score flag. An enemy that reaches the hero
 * kills him, which leads to a timed game over that saves lifetime totals and later saves a new
 * best. Kill spawns an enemy at x = -1, taps once and waits 0.2 s, so each test equips weapon 4
 * first to kill in one shot.
 */
using UnityEngine;
using Xunit;

/// <summary>J12 stars and badges, J13 death and game over.</summary>
public class RunEndTests : SceneTest
{
	static void Kill(string kind)
	{
		Spawn(kind, -1f);
		Tap();
		RunFor(0.2);
	}

	[Fact]
	public void StarsReachTheHeroAndCountAsBadgesThatGameOverSaves()
	{
		GameScene scene = StartRun();
		// The star at x = -1 and the boss star at x = 0 are not collected by 3 s but both are by 7
		// s. Each adds one to starCount and to the badges.
		ObjectPool.instance.GetObjectForType("star", true, new Vector2(-1f, -2.3f));
		ObjectPool.instance.GetObjectForType("bossStar", true, new Vector2(0f, -1.45f));
		RunFor(3);
		Assert.Equal(0, scene.gameVars.starCount);
		RunFor(4);
		Assert.Equal(2, scene.gameVars.starCount);
		Assert.Equal("2", scene.manager.starText.text);
		Assert.Equal(2, scene.manager.TATAY_BADGE);

		GameObject flag = flagBestScore.instance.flag;
		// With highscore 1, the flag stays off after the first kill and turns on after the second.
		scene.gameVars.highscore = 1;
		scene.duterte.equipWeapon(4);
		Kill("enemyAdict");
		Assert.Equal(1, scene.gameVars.kills);
		Assert.False(flag.activeSelf);
		Kill("enemyAdict");
		Assert.True(flag.activeSelf);

		scene.gameVars.callGameOver();
		// Game over writes the run's 2 badges to the slot.
		Assert.Equal(2, SecurePrefs.GetInt(scene.gameVars.saveFileName + "tataybadge"));
	}

	[Fact]
	public void AnEnemyThatReachesTheHeroEndsTheRunAndTheBestIsSavedLater()
	{
		GameScene scene = StartRun();
		string slot = scene.gameVars.saveFileName;
		scene.gameVars.highscore = 1;
		scene.duterte.equipWeapon(4);
		Kill("enemyAdict");
		Kill("enemyAdict");
		scene.gameVars.BIG_BOSS_LEVEL = 2;

		Enemy thief = Spawn("enemyThief", -2f);
		while (!scene.duterte.isDead) EngineHost.Step();
		Assert.True(thief.isAttacking);
		// The ground keeps moving for a while after death. It stops by 0.9 s, and game over
		// follows by 1.5 s.
		Assert.False(scene.gameVars.stopGroundSpeed);
		RunFor(0.9);
		Assert.True(scene.gameVars.stopGroundSpeed);
		Assert.False(scene.gameVars.isGameOver);
		RunFor(0.6);
		Assert.True(scene.gameVars.isGameOver);
		Assert.True(scene.gameVars.gameOverScreen.activeSelf);
		// After two kills the score shows 4, and the game over saves 2 kills and 1 ov_nahaloblaks
		// under the slot.
		Assert.Equal("4", scene.gameVars.scoreText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("ov_kills" + slot));
		Assert.Equal(1, PlayerPrefs.GetInt("ov_nahaloblaks" + slot));
		Assert.Equal(1, GameVars.gameOverCount);
		int meters = scene.gameVars.meters;

		// The new best is saved later than the game over: it is still 0 after 3.2 s and 4 by 3.4
		// s. Meters stay unchanged because the distance stopped with the hero.
		RunFor(3.2);
		Assert.Equal(0, PlayerPrefs.GetInt("highScore" + slot));
		RunFor(0.2);
		Assert.Equal("BEST IS 4", scene.gameVars.bestText.text);
		Assert.Equal(4, PlayerPrefs.GetInt("highScore" + slot));
		Assert.True(scene.gameVars.newBestText.gameObject.activeSelf);
		Assert.Equal(meters, scene.gameVars.meters);
	}
}
