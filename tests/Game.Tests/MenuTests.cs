/*
 * These tests cover what surrounds a run: restarting to the menu, pause, mute and exit, lifetime
 * stats, shop purchases, badge packs bought through IAPButton, ads, share links, and which promo
 * screen appears for each game over count. Test hooks on Advertisement and StoreStandIn decide
 * whether an ad is ready and whether a purchase is paid. GameVars.gameOverCount is static, so each
 * test sets it or relies on the base constructor zeroing it. callGameOver adds one to that count,
 * and restartGame picks its prompt from it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>J14 back to the menu, J15 pause, mute and exit, J16 stats, J17 shop, J18 badge packs, J19 ads and links.</summary>
public class MenuTests : SceneTest
{
	[Fact]
	public void RestartSendsEverythingBackAndShowsThePromoOfTheCount()
	{
		// The run is filled with an enemy, a star, a slice effect, a bonus bato and a bonus
		// weapon, so the test can check that restartGame clears them all.
		GameScene scene = StartRun();
		Spawn("enemyThief", 5f);
		ObjectPool.instance.GetObjectForType("star", true, new Vector2(4f, -2.3f));
		ObjectPool.instance.GetObjectForType("enemyThiefSliceDown", true, new Vector2(4f, 0));
		scene.gameVars.generateBatoBonus();
		scene.manager.bonusWeapon.SetActive(true);
		// callGameOver raises this to 2. With isFirstTry still "yes" on a fresh file, count 2
		// picks the first promo screen checked at the end of the test.
		GameVars.gameOverCount = 1;
		scene.gameVars.callGameOver();
		// Waiting 3.5 s lets the game over sequence finish before the restart.
		RunFor(3.5);

		scene.gameVars.restartGame();
		Assert.Empty(Enemies());
		Assert.False(InPlay("star") || InPlay("enemyThiefSliceDown"));
		Assert.False(scene.manager.bonusBato.activeSelf || scene.manager.bonusWeapon.activeSelf);
		Assert.True(scene.gameVars.mainMenuScreen.activeSelf);
		Assert.Equal(scene.sound.mainMenuMusic, scene.sound.musicSource.clip);
		Assert.True(scene.manager.helixAdsScreen.activeSelf);
	}

	[Fact]
	public void PauseMuteAndExit()
	{
		GameScene scene = StartRun();
		scene.gameVars.pauseNow();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(scene.gameVars.pauseScreen.gameObject.activeSelf);
		// With timeScale at 0, GameTime stays still even though a second of frames runs.
		double paused = EngineHost.GameTime;
		EngineHost.Run(1);
		Assert.Equal(paused, EngineHost.GameTime);
		scene.gameVars.unPauseNow();
		// unPauseNow restores 1.1, the run speed, whereas gotoNo from the pause menu sets 1.
		Assert.Equal(1.1f, Time.timeScale);

		scene.gameVars.showPauseMenu();
		Assert.True(scene.gameVars.pauseMenu.activeSelf && scene.manager.gameIsPaused);
		scene.gameVars.gotoNo();
		Assert.False(scene.gameVars.pauseMenu.activeSelf || scene.manager.gameIsPaused);
		Assert.Equal(1f, Time.timeScale);

		scene.gameVars.toggleMute();
		Assert.True(scene.sound.musicSource.mute && scene.sound.effectsSource.mute);
		scene.gameVars.toggleMute();
		Assert.False(scene.sound.musicSource.mute);

		// Escape is read on the next frame, which opens the exit screen.
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Assert.True(scene.manager.exitGameScreen.activeSelf);
		scene.manager.hideExitScreen();
		Assert.False(scene.manager.exitGameScreen.activeSelf);
		scene.manager.exitApp();
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void TheStatsScreenShowsTheLifetimeTotals()
	{
		GameScene scene = StartRun();
		// These run values are added to the lifetime totals at game over. txtStats[0] and [6] both
		// read 7 and [4] reads 1 afterwards.
		scene.gameVars.kills = 7;
		scene.gameVars.st_nasaksak = 1;
		scene.gameVars.callGameOver();
		RunFor(3.5);
		scene.gameVars.restartGame();
		scene.gameVars.showStatsScreen();
		Assert.True(scene.gameVars.statscreen.activeSelf);
		Assert.Equal("7", scene.gameVars.txtStats[0].text);
		Assert.Equal("1", scene.gameVars.txtStats[4].text);
		Assert.Equal("7", scene.gameVars.txtStats[6].text);
		scene.gameVars.closeStatsScreen();
		Assert.False(scene.gameVars.statscreen.activeSelf);
	}

	[Fact]
	public void TheShopSellsWhatTheBadgesPayForAndMarksWhatIsNew()
	{
		GameScene scene = Launch();
		string slot = scene.gameVars.saveFileName;
		// Buying item 5 takes 100 badges down to 20, so that gun costs 80. The new balance is
		// saved under the slot name through SecurePrefs.
		scene.manager.TATAY_BADGE = 100;
		scene.gameVars.showShopScreen();
		Assert.True(scene.shop.shopScreen.activeSelf);
		Assert.Equal("100", scene.shop.tatayBadgeText.text);
		Assert.True(scene.shop.newMark.activeSelf);

		scene.shop.buyItem(5);
		Assert.True(scene.shop.guns[5].isUnlocked);
		Assert.Equal(1, SecurePrefs.GetInt(slot + "gunUnlocked5"));
		Assert.Equal(20, SecurePrefs.GetInt(slot + "tataybadge"));
		Assert.Equal("20", scene.shop.tatayBadgeText.text);
		Assert.False(scene.shop.newMark.activeSelf);

		// Item 6 costs more than the 20 badges left, so nothing unlocks, the warning shows and the
		// badge count stays the same.
		scene.shop.buyItem(6);
		Assert.False(scene.shop.guns[6].isUnlocked);
		Assert.True(scene.shop.warningNotify.activeSelf);
		Assert.Equal(20, scene.manager.TATAY_BADGE);
	}

	[Fact]
	public void BadgePacksAddBadgesAndTurnAdsOffOnlyWhenPaid()
	{
		GameScene scene = Launch();
		IAPReward reward = Object.FindObjectOfType(typeof(IAPReward)) as IAPReward;
		IAPButton pack = GameObject.Find("buyBadge750").GetComponent<IAPButton>();
		// While the store is not paid, a purchase hides the wait screen, grants no badges and
		// leaves ads on.
		reward.ShowWaitScreen();
		pack.PurchaseProduct();
		Assert.False(reward.plsWaitScreen.activeSelf);
		Assert.Equal(0, scene.manager.TATAY_BADGE);
		Assert.True(scene.manager.GAME_HAS_ADS);

		StoreStandIn.SetPaidForTest(true);
		int[] amounts = { 750, 3000, 15000, 50000 };
		int total = 0;
		// Each paid pack adds its amount to the saved total: 750, 3750, 18750, then 68750. The
		// message shows the last pack with a thousands separator.
		foreach (int amount in amounts)
		{
			GameObject.Find("buyBadge" + amount).GetComponent<IAPButton>().PurchaseProduct();
			total += amount;
			Assert.Equal(total, SecurePrefs.GetInt(scene.gameVars.saveFileName + "tataybadge"));
		}
		Assert.Equal("+50,000 BADGE!", reward.rewardMsgText.text);
		Assert.True(reward.rewardNotifyContainer.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("SAVE_DATA_NO_ADS"));
		Assert.False(scene.manager.GAME_HAS_ADS);
	}

	[Fact]
	public void AdsFollowTheGameOverCountAndTheRewardedVideoPaysOnlyWhenWatched()
	{
		GameScene scene = StartRun();
		Advertisement.SetReadyForTest(true);
		GoogleMobileAdsDemoScript adMob = scene.gameVars.adMob;
		for (int count = 1; count <= 4; count++)
		{
			// isGameOver is cleared so that callGameOver runs again on each pass.
			scene.gameVars.isGameOver = false;
			scene.gameVars.callGameOver();
			// callGameOver takes the count to 1, 2, 3 and 4, so count/2 gives 0, 1, 1, 2. Every
			// second game over starts one interstitial, either shown or still requested.
			Assert.Equal(count / 2, adMob.interstitialsShown + (adMob.interstitialRequested ? 1 : 0));
		}
		Assert.Equal(1, adMob.interstitialsShown);
		// Two ads were started in the loop: one shown through the AdMob script and one through
		// Advertisement.
		Assert.Equal(1, Advertisement.shownCount);

		UnityAds.instance.showRewardedVideo();
		// A completed rewarded video pays 3 badges. A skipped video, or one that is not ready,
		// pays nothing.
		Assert.Equal(3, scene.manager.TATAY_BADGE);
		Advertisement.SetReadyForTest(true, ShowResult.Skipped);
		UnityAds.instance.showRewardedVideo();
		Advertisement.SetReadyForTest(false);
		UnityAds.instance.showRewardedVideo();
		Assert.Equal(3, scene.manager.TATAY_BADGE);
	}

	[Fact]
	public void LinksOpenTheirPagesAndShareTheScoreEscaped()
	{
		GameScene scene = Launch();
		scene.gameVars.score = 42;
		scene.gameVars.TwitterPost();
		Assert.StartsWith("https://twitter.com/intent/tweet?text=", EngineHost.LastOpenedURL);
		Assert.Contains(WWW.EscapeURL("My highscore is 42!"), EngineHost.LastOpenedURL);
		scene.gameVars.FacebookPost();
		Assert.Contains(WWW.EscapeURL("My score is 42!") + "&message=", EngineHost.LastOpenedURL);

		scene.manager.GOTO_MOREGAMES(5);
		Assert.EndsWith("bottleKick", EngineHost.LastOpenedURL);
		scene.manager.gotoProVersion();
		Assert.EndsWith("AdFree", EngineHost.LastOpenedURL);
		scene.gameVars.showCredits();
		Assert.True(scene.gameVars.creditsScreen.activeSelf);
		scene.gameVars.disableCreditsScreen();
		Assert.False(scene.gameVars.creditsScreen.activeSelf);
	}

	[Fact]
	public void EachPromoFallsThroughOnceItsLinkWasOpened()
	{
		GameScene scene = Launch();
		Manager manager = scene.manager;
		// showManokAds goes through three screens in turn. Opening a screen's link hides it, and
		// the next call shows the next screen. Once all three links are opened, no screen shows.
		manager.showManokAds();
		Assert.True(manager.helixAdsScreen.activeSelf);
		manager.gotoManokNaPulaAppSite();
		Assert.False(manager.helixAdsScreen.activeSelf);

		manager.showManokAds();
		Assert.True(manager.batoAdsScreen.activeSelf);
		manager.gotoBatoAppSite();
		manager.showManokAds();
		Assert.True(manager.manananggalAdsScreen.activeSelf);
		manager.gotoMananggalAppSite();
		manager.showManokAds();
		Assert.False(manager.helixAdsScreen.activeSelf || manager.batoAdsScreen.activeSelf || manager.manananggalAdsScreen.activeSelf);
	}

	[Theory]
	[InlineData("yes", 2, "helixAdsScreen")]
	[InlineData("yes", 5, "batoAdsScreen")]
	[InlineData("yes", 8, "manananggalAdsScreen")]
	[InlineData("yes", 4, null)]
	[InlineData("no", 1, "helixAdsScreen")]
	[InlineData("no", 4, "manananggalAdsScreen")]
	[InlineData("no", 2, "rateUsScreen")]
	public void EachGameOverCountHasItsPrompt(string firstTry, int count, string prompt)
	{
		GameScene scene = Launch();
		// No frames run between this line and restartGame, so the launch timers seen in
		// LaunchTests have not yet overwritten isFirstTry.
		scene.manager.isFirstTry = firstTry;
		GameVars.gameOverCount = count;
		scene.gameVars.restartGame();
		// Exactly the expected prompt is in play. A null prompt means none of the four is in play,
		// as with "yes" and count 4.
		foreach (string screen in new[] { "helixAdsScreen", "batoAdsScreen", "manananggalAdsScreen", "rateUsScreen" })
			Assert.Equal(screen == prompt, InPlay(screen));
	}
}
