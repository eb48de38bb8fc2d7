/*
 * These tests drive the game scene on EngineHost's simulated clock. Each test builds a GameScene,
 * steps frames with RunUntil or RunFor, and reads state from the manager, gameVars and UI objects.
 * The first test writes values to a temporary prefs file, quits, resets the host and relaunches on
 * the same file to check that the values are read back, then follows the start-up timers. The
 * other tests cover save slot naming per mode, the menu on a wide screen, and how startNow depends
 * on the badge count.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>J1 launch, J2 main menu, J3 start of a run.</summary>
public class LaunchTests : SceneTest
{
	[Fact]
	public void LaunchReadsTheSlotBackAndRunsTheStartUpTimers()
	{
		// The temporary file acts as the prefs store, so the second launch after EngineHost.Reset
		// reads only what the first launch wrote. It is deleted once the relaunch has loaded it.
		string file = Path.GetTempFileName();
		EngineHost.UsePrefsFile(file);
		GameScene first = Launch();
		string slot = GameVars.instance.saveFileName;
		Assert.Equal("save_ChristIsGoodNoMatterWhat77", slot);
		first.manager.TATAY_BADGE = 25;
		GameVars.instance.saved_tatayBadge();
		// These keys are written directly with the slot name as suffix, so they must match the
		// names the game reads on launch.
		PlayerPrefs.SetInt("ov_kills" + slot, 40);
		PlayerPrefs.SetInt("highScore" + slot, 99);
		// On a fresh prefs file isFirstTry is still "yes" at 0.3 s. On the relaunch it is "no" by
		// the same time, which shows the flag is saved.
		RunUntil(0.3);
		Assert.Equal("yes", first.manager.isFirstTry);
		Application.Quit();

		// Reset clears objects, timers and prefs held in memory, so only the file carries values
		// over.
		EngineHost.Reset();
		EngineHost.UsePrefsFile(file);
		GameScene scene = Launch();
		File.Delete(file);
		Assert.Equal(25, scene.manager.TATAY_BADGE);
		Assert.Equal(40, scene.gameVars.overAllKills);
		Assert.Equal(99, scene.gameVars.highscore);
		Assert.Equal("v1.0", scene.manager.versionText.text);
		Assert.Equal(5f, scene.mainCamera.orthographicSize, 3);

		// Timeline: the boss is shown by 0.2 s and gone by 2.1 s while the loading screen is up,
		// and the loading screen is hidden by 3.35 s. That is why StartRun waits until 3.5 s.
		RunUntil(0.2);
		Assert.True(scene.boss.gameObject.activeSelf);
		RunUntil(0.3);
		Assert.Equal("no", scene.manager.isFirstTry);
		RunUntil(2.1);
		Assert.False(scene.boss.gameObject.activeSelf);
		Assert.True(scene.gameVars.loadingScreen.activeSelf);
		RunUntil(3.35);
		Assert.False(scene.gameVars.loadingScreen.activeSelf);
	}

	[Fact]
	public void EachSaveModeGivesItsOwnPrefix()
	{
		string file = Path.GetTempFileName();
		string[] expected = { "debug3", "saveName_temp0", "saveName_temp1" };
		// Launch 0 uses a fixed name. Launches 1 and 2 give temp0 and then temp1, so the counter
		// for that mode lives in the prefs file.
		Manager.SaveNameList[] modes = { Manager.SaveNameList.DEBUG3, Manager.SaveNameList.CHANGING_EVERY_PLAY, Manager.SaveNameList.CHANGING_EVERY_PLAY };
		for (int launch = 0; launch < 3; launch++)
		{
			EngineHost.Reset();
			EngineHost.UsePrefsFile(file);
			GameScene scene = new GameScene();
			// The mode is set before the first Step because the name is chosen on that frame.
			scene.manager.saveNameData = modes[launch];
			EngineHost.Step();
			Assert.Equal(expected[launch], scene.gameVars.saveFileName);
			// Save writes the counter to the file before the next Reset wipes memory.
			PlayerPrefs.Save();
		}
		File.Delete(file);
	}

	[Fact]
	public void MenuThrowsCasingsInBurstsAndShrinksTheFigureOnShortScreens()
	{
		// On a 2400×1080 screen the camera size drops to at most 4.5, against 5 on the default
		// screen.
		EngineHost.SetScreen(2400, 1080);
		GameScene scene = Launch();
		Assert.True(scene.mainCamera.orthographicSize <= 4.5f);
		// Casings come in bursts: none by 1.9 s, some by 2.8 s, none again by 5 s, and back by 9.2
		// s.
		RunUntil(1.9);
		Assert.Empty(GameObject.FindGameObjectsWithTag("menuBullet"));
		Assert.Equal(0.8f, scene.mainMenu.mainMenuDuterte.transform.localScale.x, 3);
		Assert.Equal(0.33f, scene.mainMenu.mainMenuDuterte.transform.position.y - (-1f), 3);

		RunUntil(2.8);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("menuBullet"));
		RunUntil(5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("menuBullet"));
		RunUntil(9.2f);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("menuBullet"));
	}

	[Fact]
	public void StartNowStartsTheRunWithTheMainHandgunAndItsTimers()
	{
		GameScene scene = Launch();
		RunUntil(3.5);
		scene.gameVars.startNow();
		Assert.True(scene.gameVars.notOnMainMenu);
		Assert.True(scene.duterte.gameObject.activeSelf);
		Assert.False(scene.gameVars.mainMenuScreen.activeSelf);
		Assert.False(scene.manager.helpCallScreenGmObj.activeSelf);

		RunFor(1);
		// The main handgun shows "∞" for unlimited ammo.
		Assert.Equal("∞", scene.manager.ammoCountTxt.text);
		RunFor(4);
		Assert.True(scene.gameVars.meters >= 4);
		Assert.True(scene.gameVars.enemyCount > 0);
		// A star is not in play about 5.1 s after the start but is by about 7.3 s.
		Assert.False(InPlay("star"));
		RunFor(2.2);
		Assert.True(InPlay("star"));
	}

	[Fact]
	public void WithTwoBadgesTheHelpCallScreenComesFirst()
	{
		GameScene scene = Launch();
		// With 2 badges, startNow opens the help call screen instead of starting.
		// skipHelpCallScreen then starts the run.
		scene.manager.TATAY_BADGE = 2;
		scene.gameVars.startNow();
		Assert.True(scene.manager.helpCallScreenGmObj.activeSelf);
		Assert.False(scene.gameVars.notOnMainMenu);

		scene.manager.skipHelpCallScreen();
		Assert.False(scene.manager.helpCallScreenGmObj.activeSelf);
		Assert.True(scene.gameVars.notOnMainMenu);
	}
}
