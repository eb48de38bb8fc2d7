/*
 * Checks the helpers: buying them with badges on the help-call screen, their attacks during a run,
 * the dragon-ball super form and the rule that only one helper attacks at a time.
 * OpenHelpCallScreen waits until 3.5 s, sets the badge count, calls startNow and returns the
 * screen; the buying tests read the saved balance through SecurePrefs under keys built from the
 * save slot name. The other tests call the helpers' attackNow or summon directly and move the
 * host's clock.
 */
using UnityEngine;
using Xunit;

/// <summary>J4 the help-call screen, J10 helpers, J11 dragon balls and the super form.</summary>
public class HelperTests : SceneTest
{
	static helpCallScreen OpenHelpCallScreen(GameScene scene, int badges)
	{
		RunUntil(3.5);
		scene.manager.TATAY_BADGE = badges;
		scene.gameVars.startNow();
		RunFor(0.1);
		return scene.manager.helpCallScreenGmObj.GetComponent<helpCallScreen>();
	}

	[Fact]
	public void TheHelpCallScreenSellsTwoHelpersAtMostAndSavesTheBalance()
	{
		GameScene scene = Launch();
		string slot = scene.gameVars.saveFileName;
		helpCallScreen screen = OpenHelpCallScreen(scene, 19);
		Assert.True(screen.gameObject.activeSelf);
		// With 19 badges the first two prices are white and the third red; buying Cayatano then
		// shows a warning and leaves the balance at 19.
		Assert.Equal(Color.white, screen.price1.color);
		Assert.Equal(Color.white, screen.price2.color);
		Assert.Equal(Color.red, screen.price3.color);

		screen.BUY_CAYATANO_LASER();
		Assert.True(scene.shop.warningNotify.activeSelf);
		Assert.Equal(19, scene.manager.TATAY_BADGE);

		screen.BUY_BATO_DELAROSA();
		Assert.True(screen.gameObject.activeSelf);
		// Buying Bato saves 7 badges (19 − 12) and keeps the screen open; Miriam then takes the
		// last 7, saves 0 and closes the screen to start the run.
		Assert.Equal(7, SecurePrefs.GetInt(slot + "tataybadge"));
		screen.BUY_MIRIAM_JUTSU();
		Assert.False(screen.gameObject.activeSelf);
		Assert.True(scene.gameVars.notOnMainMenu);
		Assert.Equal(0, SecurePrefs.GetInt(slot + "tataybadge"));
		Assert.True(scene.manager.uiBato.activeSelf && scene.manager.uiMiriam.activeSelf);
	}

	[Fact]
	public void MiriamsFireballBurnsTheEnemiesAndBatoHoldsThemBackAndShoots()
	{
		GameScene scene = StartRun();
		scene.gameVars.generateMiriamBonus();
		scene.gameVars.generateBatoBonus();
		// After 5.5 s the buttons for both helpers just generated must be showing.
		RunFor(5.5);
		Assert.True(scene.manager.buttonMiriamJutsu.activeSelf && scene.manager.buttonBatoDelarosa.activeSelf);
		Enemy thief = Spawn("enemyThief", 13f);
		Enemy adict = Spawn("enemyAdict", 13f);
		MiriamFireball miriam = Object.FindObjectOfType(typeof(MiriamFireball)) as MiriamFireball;
		miriam.summon();
		ronaldBato.instance.attackNow();
		Assert.True(scene.gameVars.HELP_CALL_IS_ATTACKING);
		Assert.True(scene.manager.buttonBatoDelarosa.activeSelf);
		RunFor(1.5);
		// 1.5 s into the attacks the addict must be charging; 4 s later both enemies are dead, the
		// attack flag is cleared and groundSpeed is 0.1.
		Assert.True(adict.sugodMgaKapatid);
		RunFor(4);
		Assert.True(thief.isDead && adict.isDead);
		Assert.False(scene.gameVars.HELP_CALL_IS_ATTACKING);
		Assert.Equal(0.1f, scene.gameVars.groundSpeed);

		double called = EngineHost.GameTime;
		ronaldBato.instance.attackNow();
		Assert.True(scene.gameVars.HELP_CALL_IS_ATTACKING);
		RunFor(2.3);
		Assert.True(ronaldBato.instance.batoIsAttacking);
		// A killer spawned at x = 1 must be past 1.12 after 0.3 s while Bato attacks, and dead 2 s
		// later.
		Enemy killer = Spawn("enemyKiller", 1f);
		RunFor(0.3);
		Assert.True(killer.transform.position.x > 1.12f);
		RunFor(2);
		Assert.True(killer.isDead);
		// Bato's attack must be over 15.6 s after it was called, with a grenade2 in play.
		RunUntil(called + 15.6);
		Assert.False(ronaldBato.instance.batoIsAttacking);
		Assert.False(scene.gameVars.HELP_CALL_IS_ATTACKING);
		Assert.True(InPlay("grenade2"));

		ronaldBato.instance.attackNow();
		RunFor(1);
		// resetBato during an attack must end it and hide Bato's body within 2 s.
		ronaldBato.instance.resetBato();
		RunFor(2);
		Assert.False(ronaldBato.instance.batoIsAttacking || ronaldBato.instance.bodySprite.gameObject.activeSelf);
	}

	[Fact]
	public void CayatanoUnlockedFor300BadgesFiresALaserThatKillsWhatItTouches()
	{
		GameScene scene = Launch();
		string slot = scene.gameVars.saveFileName;
		// 310 badges: unlocking Cayatano costs 300 and leaves 10, saved in memory and through
		// SecurePrefs, while the unlock flag goes to plain PlayerPrefs.
		OpenHelpCallScreen(scene, 310);
		Assert.True(scene.manager.cayatanoLockScreen.activeSelf);
		scene.manager.UNLOCK_CAYATANO();
		Assert.False(scene.manager.cayatanoLockScreen.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt(slot + "cayatanoUnlocked"));
		Assert.Equal(10, scene.manager.TATAY_BADGE);
		Assert.Equal(10, SecurePrefs.GetInt(slot + "tataybadge"));
		scene.manager.skipHelpCallScreen();

		// 16 s later Cayatano's button must show; the laser kills a thief 8 units away within 0.1
		// s and is off again after 10 s.
		RunFor(11 + 5);
		Assert.True(scene.manager.buttonCayatano.activeSelf);
		Enemy thief = Spawn("enemyThief", 8f);
		CayatanoLaser.instance.attackNow();
		RunFor(0.1);
		Assert.True(thief.isDead);
		Assert.True(scene.manager.CAYATANO_IS_ON);
		RunFor(10);
		Assert.False(scene.manager.CAYATANO_IS_ON);
		Assert.False(CayatanoLaser.instance.laser.activeSelf);
	}

	/// <summary>Taps a few times a second, as a player does, until the condition holds.</summary>
	static void TapUntil(System.Func<bool> done, double seconds)
	{
		// The loop ends only because Tap moves the host's clock; the final assert fails the test
		// if time runs out first.
		double end = EngineHost.GameTime + seconds;
		while (!done() && EngineHost.GameTime < end) Tap();
		Assert.True(done());
	}

	[Fact]
	public void SevenDragonBallsBringTheSuperFormThatSlicesUntilItsMeterRunsOut()
	{
		GameScene scene = Launch();
		RunUntil(3.5);
		scene.manager.TATAY_BADGE = 2000;
		// Items 27 and 28 are bought with a balance set just for this, and the balance is emptied
		// before the run.
		scene.shop.buyItem(27);
		scene.shop.buyItem(28);
		scene.manager.TATAY_BADGE = 0;
		scene.gameVars.startNow();
		GameObject[] balls = scene.manager.dragonBallStats.balls;
		TapUntil(() => scene.gameVars.dragonballCount == 3, 30);
		// After three balls exactly the first three ball icons are lit; once the hero charges, 3.1
		// s later both super flags must be set.
		Assert.True(balls[2].activeSelf && !balls[3].activeSelf);
		TapUntil(() => scene.duterte.is_charging_superSayan, 10);
		RunFor(3.1);
		Assert.True(scene.gameVars.IS_SUPER_SAYAN && scene.gameVars.IS_SUPER_SAYAN_3);
		Assert.True(scene.manager.dragonBallStats.uiMeter.activeSelf);

		Enemy thief = Spawn("enemyThief", -3.5f);
		Enemy adict = Spawn("enemyAdict", -3.5f);
		scene.gameVars.generateEnemyKillerOneAtATime();
		Enemy killer = Enemies("enemyKiller")[0];
		// The killer is moved to the other two's x so one tap reaches all three: kills rise by 3,
		// one addict leaves the count and killerIsAlive clears.
		lorravelTools.setGameObjectX(killer.gameObject, -3.5f);
		int kills = scene.gameVars.kills, adicts = scene.gameVars.adictOnGame;
		Tap();
		Assert.False(thief.gameObject.activeSelf || adict.gameObject.activeSelf || killer.gameObject.activeSelf);
		Assert.Equal(kills + 3, scene.gameVars.kills);
		Assert.Equal(adicts - 1, scene.gameVars.adictOnGame);
		Assert.False(scene.gameVars.killerIsAlive);
		Assert.Equal(string.Empty, scene.manager.ammoCountTxt.text);

		(Object.FindObjectOfType(typeof(MiriamFireball)) as MiriamFireball).summon();
		// With Miriam summoned a tap must bring a rapidWave; tapping until the form ends must
		// restore the main hand gun and hide the meter.
		Tap();
		Assert.True(InPlay("rapidWave"));
		TapUntil(() => !scene.gameVars.IS_SUPER_SAYAN, 10);
		Assert.True(scene.gameVars.isUsingMainHandgun);
		Assert.False(scene.manager.dragonBallStats.uiMeter.activeSelf);
	}

	[Fact]
	public void TwoHelpersBoughtEarlierStartTheRunAtOnceWithTheirOwnTimers()
	{
		GameScene scene = Launch();
		string slot = scene.gameVars.saveFileName;
		// These keys are batoUsed and cayatanoUsed followed by the slot name; with both set, the
		// screen is skipped and the run starts with Bato and Cayatano shown and Miriam hidden.
		SecurePrefs.SetInt("batoUsed" + slot, 1);
		SecurePrefs.SetInt("cayatanoUsed" + slot, 1);
		OpenHelpCallScreen(scene, 50);
		Assert.False(scene.manager.helpCallScreenGmObj.activeSelf);
		Assert.True(scene.gameVars.notOnMainMenu);
		Assert.True(scene.manager.uiBato.activeSelf && scene.manager.uiCayatano.activeSelf);
		Assert.False(scene.manager.uiMiriam.activeSelf || scene.manager.wholeButtonMiriam.activeSelf);

		// Cayatano's bonus must not show by 6.8 s but must by 11.1 s (or its button already
		// shows), while Bato's and Miriam's stay hidden.
		RunFor(6.8);
		Assert.False(scene.manager.bonusCayatano.activeSelf);
		RunFor(4.3);
		Assert.True(scene.manager.bonusCayatano.activeSelf || scene.manager.buttonCayatano.activeSelf);
		Assert.False(scene.manager.bonusBato.activeSelf || scene.manager.bonusMiriam.activeSelf);
	}

	[Fact]
	public void OnlyOneHelperAttacksAtATime()
	{
		GameScene scene = StartRun();
		MiriamFireball miriam = Object.FindObjectOfType(typeof(MiriamFireball)) as MiriamFireball;
		// While Cayatano attacks, Miriam's summon and Bato's attack must leave
		// HELP_CALL_IS_ATTACKING false; once Cayatano is sent back, a summoned Miriam must keep
		// Cayatano's laser off.
		CayatanoLaser.instance.attackNow();
		miriam.summon();
		ronaldBato.instance.attackNow();
		Assert.False(scene.gameVars.HELP_CALL_IS_ATTACKING);

		CayatanoLaser.instance.balikNaCayatano();
		miriam.summon();
		CayatanoLaser.instance.attackNow();
		Assert.False(scene.manager.CAYATANO_IS_ON);
		Assert.False(CayatanoLaser.instance.laser.activeSelf);
	}
}
