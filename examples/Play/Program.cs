// The host: does the engine's part. It builds the game's scene and plays a session script, one
// command a line: `wait SECONDS`, `tap`, `key NAME`, `click OBJECT METHOD [ARG]`, `show`, and `#`
// comments. With `--prefs FILE` the PlayerPrefs are read from and saved to that file.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static int Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		string script = null, prefs = null;
		// Each `--prefs` takes the next argument as the prefs file, but only when one follows. Any
		// other argument becomes the script path, and the last one wins, so a trailing `--prefs`
		// with nothing after it is itself taken as the script path.
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
			else script = args[i];
		}
		// The prefs file is set up before the scene is built and before any script line runs.
		if (prefs != null) EngineHost.UsePrefsFile(prefs);
		// With no script path, commands are read from standard input.
		TextReader input = script == null ? Console.In : new StreamReader(script);

		// The built scene is not kept here; Run and Show reach its parts through the static
		// instance fields.
		new GameScene();
		string line;
		// The quit request is checked before each line is read, so lines after a quit are never
		// read or echoed.
		while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and `#` comments are skipped without being echoed.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			// Repeated spaces give no empty words, so "wait   2" gives ["wait", "2"]. Run indexes
			// words[1] and words[2] directly, so `wait`, `key` and `click` need their arguments.
			if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
			{
				Console.WriteLine("unknown command: " + line);
				// The first unknown command ends the session with exit code 1 and skips the
				// PlayerPrefs.Save below.
				return 1;
			}
		}
		// Prefs are saved only on a normal end: the input is used up or a quit was requested.
		PlayerPrefs.Save();
		return 0;
	}

	static bool Run(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				// The seconds are parsed with the invariant culture, so "1.5" reads the same in
				// every locale.
				EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return true;
			case "tap":
				EngineHost.Tap();
				// Each input command is followed by one engine step, so its effect is processed
				// before the next line is read. `show` only reads and does not advance the game.
				EngineHost.Step();
				return true;
			case "key":
				// Key names ignore case, so "key space" gives KeyCode.Space.
				EngineHost.PressKey(Enum.Parse<KeyCode>(words[1], true));
				EngineHost.Step();
				return true;
			case "click":
				// The optional fourth word is the single argument passed to the method.
				Click(words[1], words[2], words.Length > 3 ? words[3] : null);
				EngineHost.Step();
				return true;
			case "show":
				Show();
				return true;
		}
		// Any other first word returns false, which Main reports as an unknown command.
		return false;
	}

	/// <summary>The store's and the rewarded video's answers: no button calls them.</summary>
	static readonly string[] refused = { "IAPReward.Success_buy_badge_750", "IAPReward.Success_buy_badge_3000",
		"IAPReward.Success_buy_badge_15000", "IAPReward.Success_buy_badge_50000", "IAPReward.setToRemoveAds",
		"Manager.watchAdsReward", "Manager.addBadge" };

	/// <summary>A UI button: calls the method on a component of the named active object.</summary>
	static void Click(string objectName, string method, string arg)
	{
		// GameObject.Find only finds active objects, so a hidden screen's buttons cannot be
		// clicked.
		GameObject obj = GameObject.Find(objectName);
		if (!obj)
		{
			Console.WriteLine("no active object " + objectName);
			return;
		}
		foreach (MonoBehaviour c in obj.GetComponentsInChildren<MonoBehaviour>())
		{
			// GetComponentsInChildren also returns the children's components, and this filter
			// keeps only those on the named object itself.
			if (c.gameObject != obj) continue;
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
			if (m == null) continue;
			// The refusal check runs only after a component with a matching method is found, keyed
			// as "TypeName.method".
			if (Array.IndexOf(refused, c.GetType().Name + "." + method) >= 0)
			{
				Console.WriteLine("refused: " + method + " is the store's or the ad's answer, not a button");
				return;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] values = new object[ps.Length];
			// Only the first parameter receives the argument, converted with the invariant culture
			// (for example "3" to an int 3). Every other parameter gets its declared default.
			for (int i = 0; i < ps.Length; i++)
				values[i] = i == 0 && arg != null ? Convert.ChangeType(arg, ps[i].ParameterType, CultureInfo.InvariantCulture) : ps[i].DefaultValue;
			m.Invoke(c, values);
			return;
		}
		// This is reached when no component on the object has a public instance method of that
		// name.
		Console.WriteLine("no method " + method + " on " + objectName);
	}

	/// <summary>The HUD texts and the run's figures.</summary>
	static void Show()
	{
		GameVars vars = GameVars.instance;
		Manager manager = Manager.instance;
		// Off the main menu, the screen is "game over" or "run". On it, an active help-call screen
		// is reported in place of "main menu".
		string screen = vars.notOnMainMenu ? (vars.isGameOver ? "game over" : "run") : manager.helpCallScreenGmObj.activeSelf ? "help call" : "main menu";
		// This lists each helper whose button is active. "(attacking)" is added when a help call
		// is attacking or the laser is on, even if no button shows.
		string helpers = (manager.buttonMiriamJutsu.activeSelf ? " miriam" : "") + (manager.buttonBatoDelarosa.activeSelf ? " bato" : "")
			+ (manager.buttonCayatano.activeSelf ? " cayatano" : "") + (vars.HELP_CALL_IS_ATTACKING || manager.CAYATANO_IS_ON ? " (attacking)" : "");
		// The boss part appears only while the boss is on and reads its Enemy life. Dragon balls
		// appear when any are held or the super form is on.
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"  [{0:0.0}s {1}] ammo {2} | kills {3} | stars {4} | {5} | badges {6} | magazine {7} ({8}) | enemies {9} | boss level {10}{11} | score {12} | best {13}{14}{15}{16}",
			EngineHost.GameTime, screen, manager.ammoCountTxt.text, manager.killsCountTxt.text, manager.starText.text,
			manager.meterTxt.text, manager.TATAY_BADGE, vars.magazine, vars.weaponAnimatorName, vars.enemyCount,
			vars.BIG_BOSS_LEVEL, vars.BIG_BOSS_IS_ON ? " (boss on, life " + manager.bigBoss.GetComponent<Enemy>().life + ")" : "",
			vars.score, vars.bestText.text, flagBestScore.instance.flag.activeSelf ? " | best-score flag" : "",
			helpers.Length > 0 ? " | helpers" + helpers : "",
			vars.dragonballCount > 0 || vars.IS_SUPER_SAYAN ? " | dragon balls " + vars.dragonballCount + (vars.IS_SUPER_SAYAN ? " (super form)" : "") : ""));
		string screens = "";
		// Only active screens are found, and the line is left out when none are up.
		foreach (string name in shownScreens)
			if (GameObject.Find(name)) screens += " " + name;
		if (screens.Length > 0) Console.WriteLine("  screens:" + screens);
		if (Manager.isMute) Console.WriteLine("  sound: muted");
		if (vars.statscreen.activeSelf)
			Console.WriteLine("  stats: " + string.Join(" / ", Array.ConvertAll(vars.txtStats, t => t.text)));
		if (ShopManager.instance.shopScreen.activeSelf)
			Console.WriteLine("  shop: badges " + ShopManager.instance.tatayBadgeText.text);
	}

	/// <summary>The screens, prompts and notices that `show` names when they are up.</summary>
	static readonly string[] shownScreens = { "helixAdsScreen", "batoAdsScreen", "manananggalAdsScreen", "rateUsScreen",
		"statscreen", "shopScreen", "newMark", "warningNotify", "plsWaitScreen", "rewardNotifyContainer", "creditsScreen",
		"pauseScreen", "pauseMenu", "exitGameScreen", "gameOverUIscreen", "INAPP_SCREEN", "noInternetScreen" };
}
