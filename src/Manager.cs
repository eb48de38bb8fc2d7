/*
 * Manages the running scene as a singleton: it picks the save slot name, copies GameVars state
 * into the HUD every frame, and schedules a new bonus weapon when ammo runs out. Awake sets the
 * static instance and writes GameVars.instance.saveFileName. Start then uses that name as the
 * prefix for the badge and tutorial keys, so GameVars must already exist. Update is the per-frame
 * loop. Most other methods are UI handlers for buying, helper-call screens, store links and promo
 * panels. The promo panels remember per-slot visits in PlayerPrefs and fall through to the next
 * panel once visited.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;
// In-App Purchasing 
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class Manager : MonoBehaviour 
{
	/// <summary>
	/// Other scripts, such as MiriamFireball and ronaldBato, reach this object through this field.
	/// </summary>
	public static Manager instance = null;
	/// <summary>
	/// CHECK_FOR_FILE_SAVEDNAME turns the chosen entry into the slot name. RELEASE_SAVE uses the
	/// fixed key, CHANGING_EVERY_PLAY makes a new name on every launch, and each DEBUG entry
	/// becomes its lowercase name.
	/// </summary>
	public enum SaveNameList {RELEASE_SAVE, CHANGING_EVERY_PLAY, DEBUG1, DEBUG2, DEBUG3, DEBUG4, DEBUG5, DEBUG6, DEBUG7, DEBUG8, DEBUG9, DEBUG10}
	public SaveNameList saveNameData;
	
	public bool IS_IOS;
	public bool isAndroid;

	private string save_file_name_key = "save_ChristIsGoodNoMatterWhat77";
	public string isFirstTry = "yes";

	/// <summary>
	/// Loaded in Start from PlayerPrefs "tutotialFinish" plus the slot name, and read as 0 when the
	/// key is absent.
	/// </summary>
	public int taposNaAngTutorial;
	public bool hasInternetConnection;

	public GameObject INAPP_SCREEN;
	public Text ammoCountTxt;
	public Text killsCountTxt;
	public GameObject commercialBreak;
	public GameObject bonusWeapon;
	public GameObject bonusMiriam;
    public GameObject bonusBato;
    public GameObject bonusCayatano;
    public GameObject bigBoss;
    /// <summary>
    /// Start clears this when PlayerPrefs SAVE_DATA_NO_ADS equals 1.
    /// </summary>
    public bool GAME_HAS_ADS = true;
    public Text versionText;

    public static bool isMute;
	public bool gameIsPaused;
	public Text starText;
	public bool hasGameplayStar;
	/// <summary>
	/// Badge balance, loaded in Start from SecurePrefs under the slot name plus "tataybadge".
	/// UNLOCK_CAYATANO spends 300 of it and addBadge adds to it; both save through
	/// GameVars.saved_tatayBadge.
	/// </summary>
	public int TATAY_BADGE;
	public UIWaeponCounter uiweaponCounter;
	public GameObject buttonMiriamJutsu;
	public GameObject buttonBatoDelarosa;
    public GameObject buttonCayatano;

    public GameObject wholeButtonCayatano;
    public GameObject wholeButtonMiriam;
    public GameObject wholeButtonBato;


    public BigBossSettings bigBossSettings;

    /// <summary>
    /// MiriamFireball.summon and ronaldBato.attackNow both refuse to start while CAYATANO_IS_ON is
    /// true.
    /// </summary>
    public bool MIRIAM_IS_ON;
    public bool BATO_IS_ON;
    public bool CAYATANO_IS_ON;
    public GameObject uiBato, uiMiriam, uiCayatano;
    public GameObject helpCallScreenGmObj;
	public GameObject exitGameScreen;
	public DragonBallStat dragonBallStats;

	public GameObject fog;

	public Text meterTxt;
    public GameObject cayatanoLockScreen;

	private bool isAtFirst;
	// shops
	
    public GameObject manananggalAdsScreen;
	public GameObject batoAdsScreen;
	public GameObject helixAdsScreen;

	public GameObject noInternetScreen;

	void Awake()
	{ 
		// FindObjectOfType returns the first active Manager it finds, so the scene should hold
		// exactly one.
		instance = FindObjectOfType(typeof(Manager)) as Manager;
        // This runs in Awake so the slot name is set before any Start reads keys built from it.
        CHECK_FOR_FILE_SAVEDNAME();
        SecurePrefs.keys = new string[5] { "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5" };
    }

    public string GetOriginalSaveFilename()
    {
        return save_file_name_key;
    }

	public void CHECK_FOR_FILE_SAVEDNAME()
	{
		// The enum names are already uppercase, so ToUpper leaves them unchanged and the cases
		// match them directly.
		switch(saveNameData.ToString().ToUpper())
		{
            case "RELEASE_SAVE":
				GameVars.instance.saveFileName = GetOriginalSaveFilename();
				break;
           case "CHANGING_EVERY_PLAY":
                // Example: a stored changingKey of 4 gives the slot "saveName_temp4" and stores 5,
                // so the next launch uses a new slot. A missing key reads as 0.
                GameVars.instance.saveFileName = "saveName_temp" + PlayerPrefs.GetInt("changingKey");
                PlayerPrefs.SetInt("changingKey", PlayerPrefs.GetInt("changingKey") + 1);
                break;
            default:
				// For example, DEBUG7 becomes the slot name "debug7".
				GameVars.instance.saveFileName = saveNameData.ToString().ToLower();
				break;
		}
		print("SAVE_DATA_IS: " + GameVars.instance.saveFileName);
	}

    /// <summary>
    /// Shows the tracker, hides every ball, then turns on the first dragonballCount balls. With a
    /// count of 3, balls 0 to 2 are visible. The count must stay between 0 and balls.Length.
    /// </summary>
    public void updateDragonBallStat()
    {
        dragonBallStats.container.SetActive(true);
        for (int i = 0; i <= dragonBallStats.balls.Length-1; i++)
        {
            dragonBallStats.balls[i].SetActive(false);
        }
        for (int i = 0; i <= GameVars.instance.dragonballCount-1; i++)
        {
            dragonBallStats.balls[i].SetActive(true);
        }
    }

    /// <summary>
    /// Enters power mode by hiding the ball tracker and returning any on-screen bonus weapon to its
    /// pool. It then cancels the pending bonus-weapon timers in GameVars, on duterte and on this
    /// object. Finally it fills the meter and pops it in with an elastic tween that starts at scale
    /// 0.05.
    /// </summary>
    public void turnOnSuperSayan()
    {
        dragonBallStats.container.SetActive(false);
		GameObject obj = GameObject.FindGameObjectWithTag("bonusWeapon");

		if(obj)
			obj.GetComponent<BonusItem>().balikSaPool();

		GameVars.instance.cancelGenAnotherBonusWepon();
		GameVars.instance.duterte.cancelGenBonusWeapon();

        CancelInvoke("genAnotherBonusWeapon");
        dragonBallStats.uiMeter.SetActive(true);
        GameVars.instance.duterte.sayanMeter.fillAmount = 1f;

        lorravelTools.setScaleXY(dragonBallStats.uiMeter, 0.05f, 0.05f);
        lorravelTools.tweenScale(dragonBallStats.uiMeter, 1.55f, 0.533f, 0.45f, 0.01f, "elastic", true);
    }

	void Start()
	{
		TATAY_BADGE = SecurePrefs.GetInt(GameVars.instance.saveFileName + "tataybadge");
		print("tataybadge " + TATAY_BADGE);
		// A time scale of 1.1 runs the game 10% faster than real time.
		Time.timeScale = 1.1f;

		// Reachability is sampled once here; the flag is not refreshed later in this class.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			hasInternetConnection = true;
			Debug.Log("Has Internet Connection...");
		}
		taposNaAngTutorial = PlayerPrefs.GetInt("tutotialFinish" + GameVars.instance.saveFileName);
		if(PlayerPrefs.GetInt("SAVE_DATA_NO_ADS") == 1)
		{
			
			GAME_HAS_ADS = false;
		}
		versionText.text = "v" + Application.version;
        // This forces IS_IOS to false whatever the inspector says.
        instance.IS_IOS = false;
        lorravelTools.InitializeAutoAdjustCameraByWidth();
    }

    /// <summary>
    /// The unlock needs at least 300 badges; otherwise the shop warning is shown. On success it
    /// deducts 300, saves, and then adds 20 to the in-memory balance after that save.
    /// </summary>
    public void UNLOCK_CAYATANO()
    {
		if(TATAY_BADGE < 300)
		{
			print("walang pera cayatano buy... ");
            ShopManager.instance.showWarning();
            return;
		}
		else
		{
			// BUY CAYATANO SA GAME
			TATAY_BADGE -= 300;
			GameVars.instance.saved_tatayBadge();
			TATAY_BADGE += 20;
			// add BULLET NG CAYATANO !!
			helpCallScreen.instance.BUY_CAYATANO_LASER();
			// The unlock is stored per save slot in PlayerPrefs.
			PlayerPrefs.SetInt(GameVars.instance.saveFileName + "cayatanoUnlocked", 1);
			SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop);
			cayatanoLockScreen.SetActive(false);
		}
	}

	public void showHelpCallScreen()
    {
        helpCallScreenGmObj.SetActive(true);
    }

    public void skipHelpCallScreen()
    {
        helpCallScreenGmObj.SetActive(false);
        GameVars.instance.startNow(true);
    }

    void Update()
	{
		// This check comes before the pause test, so Escape opens the exit screen even while
		// paused.
		if (Input.GetKeyDown(KeyCode.Escape)) // exit
		{
			exitGameScreen.SetActive(true);
		}
		if (gameIsPaused)
		{
			// While paused the HUD is frozen and no bonus-weapon timer is touched.
			return;
		}
		string ammo;
		if(GameVars.instance.isInfiniteMagazine)
		{
			ammo = "∞";
		}
		else
		{
			ammo = GameVars.instance.magazine.ToString();
		}

        ammoCountTxt.text = ammo;
        if (GameVars.instance.IS_SUPER_SAYAN)
        {
            // In super mode the ammo counter is blanked.
            ammoCountTxt.text = string.Empty;
        }
		killsCountTxt.text = string.Empty + GameVars.instance.kills;
		starText.text = string.Empty + GameVars.instance.starCount;

		// Runs when a finite magazine is empty outside super mode. Nothing happens during a kame
		// wave. In a boss fight a bonus weapon is spawned at once; otherwise a delay is computed.
		// Both of those paths then re-equip the handgun.
		if(GameVars.instance.magazine<=0 && GameVars.instance.isInfiniteMagazine == false && GameVars.instance.IS_SUPER_SAYAN == false)
		{
			if(GameVars.instance.duterte.isHavingKameHameWave)
			{
				return;
			}
			if(GameVars.instance.BIG_BOSS_IS_ON)
			{
				genAnotherBonusWeapon();
			}
			else
			{
				// wait is the time in seconds before the next bonus weapon. Later checks override
				// earlier ones, so the weapon-type rules at the bottom take priority.
				float wait;

				// The base delay comes from the current gun's magazine size: 0.25 s per round
				// below 100 and 0.33 s at 100 or more. For example, 40 rounds gives 10 s, 100
				// gives 33 s, and 120 or more gives a flat 70 s.
				if(ShopManager.instance.guns[GameVars.instance.weaponKind].magazine>=100) // pag mga tirsok naka upgrade, dagdagan ang magazine
				{
					wait = ShopManager.instance.guns[GameVars.instance.weaponKind].magazine * 0.33f;
				}
				else
				{
					wait = ShopManager.instance.guns[GameVars.instance.weaponKind].magazine * 0.25f;
				}
				if(ShopManager.instance.guns[GameVars.instance.weaponKind].magazine >= 120)
				{
					wait = 70f;
				}
				// Floors on the delay: automatic or one-shot guns wait at least 10 s, runs of 45
				// meters at least 10 s, and runs of 250 meters at least 12 s.
				if(GameVars.instance.isAutomaticRifle || GameVars.instance.isOneShoot)
				{
					if(wait < 10f)
					{
						wait = 10f;
					}
				}
				if(GameVars.instance.meters >= 45 && wait < 10f)
				{
					wait = 10f;
				}
				if(GameVars.instance.meters >= 250 && wait < 12f)
				{
					wait = 12f;
				}
				// Each weapon-type check below replaces the delay outright, so the sniper check,
				// coming last, wins.
				if(GameVars.instance.isIceGun)
				{
					wait = 23f;
				}
				if(GameVars.instance.isUsingMainHandgun == false && GameVars.instance.isHandgun == true)
				{
					wait = 0;
				}
				if(GameVars.instance.isWeaponBomb)
				{
					wait = 10;
				}
				if(GameVars.instance.isBazooka)
				{
					wait = 45f;
				}
				if(GameVars.instance.isSniper)
				{
					wait = 45;
				}	

				// Cancelling first keeps at most one pending drop from this component. The drop
				// fires one second before the computed delay, so a delay of 10 fires after 9 s.
				CancelInvoke("genAnotherBonusWeapon");
				Invoke("genAnotherBonusWeapon", wait-1);
			}
			GameVars.instance.duterte.equipedHandGun();
		}
	}

	public void exitApp()
	{
		Application.Quit();
		print("app exit...");
	}

	public void hideExitScreen()
	{
		exitGameScreen.SetActive(false);
	}

	/// <summary>
	/// Stops this component's pending drop; reset calls it.
	/// </summary>
	public void cancelGenBonusWeapon()
	{
		CancelInvoke("genAnotherBonusWeapon");
	}

	public void genAnotherBonusWeapon()
	{
		GameVars.instance.duterte.genAnotherBonusWeapon();
	}

	public void reset()
	{
        cancelGenBonusWeapon();
	}

	/// <summary>
	/// Inspector-serialized group of boss HUD references.
	/// </summary>
	[Serializable]public class BigBossSettings
	{
		public GameObject bigBossStats;
		public GameObject bigBossNameTxt;
		public Text bigbossLevelTxt;
		public GameObject bigbossUILine;
		public Image healthBarFill;
		public GameObject healthBar;
	}

	[Serializable]public class UIWaeponCounter
	{
		public GameObject littleBullet;
		public GameObject rifleBullet;
		public GameObject shotgunBullet;
		public GameObject bazookaRocket;
		public GameObject grenade;
		public GameObject iceBomb;
		public GameObject fireBomb;
	}

	[Serializable]public class DragonBallStat
    {
		public GameObject[] balls;
		public GameObject container;
		public GameObject uiMeter;

    }

	//////// === bagsakan ads
	public void showMananangalAds()
	{
		// The promo panels form a chain: showManokAds falls through to showBatoAds once visited,
		// which falls through to showMananangalAds, which shows nothing once visited. Visit flags
		// are stored per slot.
		if(PlayerPrefs.GetInt(GameVars.instance.saveFileName + "_manananggalAds") == 1) // dont show once visited
		{
			return;
		}

		GameVars.instance.adMob.HideBannerAds();
		manananggalAdsScreen.SetActive(true);
		// The panel starts at local y 500 and slides to 0 over 0.33 s.
		lorravelTools.setGameObjectY(manananggalAdsScreen, 500f, true);
		lorravelTools.tweenPosition(manananggalAdsScreen, 0.33f, manananggalAdsScreen.transform.localPosition.x, 0f, 0f, "expo", true, true);
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch);
	}
	public void closeMananagalAds()
	{
		GameVars.instance.adMob.ShowBannerAds();
		manananggalAdsScreen.SetActive(false);
	}

	public void gotoMananggalAppSite()
	{
		// The visit flag is set before the store opens, so this panel never shows again for this
		// slot.
		PlayerPrefs.SetInt(GameVars.instance.saveFileName + "_manananggalAds", 1);
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.mananangalGame");
		closeMananagalAds();
	}

	public void showBatoAds()
	{
		if(PlayerPrefs.GetInt(GameVars.instance.saveFileName + "_batoAds2") == 1) // dont show once visited
		{
			showMananangalAds();	
			return;
		}

		GameVars.instance.adMob.HideBannerAds();
		batoAdsScreen.SetActive(true);
		lorravelTools.setGameObjectY(batoAdsScreen, 500f, true);
		lorravelTools.tweenPosition(batoAdsScreen, 0.33f, batoAdsScreen.transform.localPosition.x, 0f, 0f, "expo", true, true);
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch);
	}
	public void closeBatolAds()
	{
		GameVars.instance.adMob.ShowBannerAds();
		batoAdsScreen.SetActive(false);
	}

	public void showManokAds()
	{
		if(PlayerPrefs.GetInt(GameVars.instance.saveFileName + "_manok") == 1) // dont show once visited
		{
			showBatoAds();	
			return;
		}
		
		GameVars.instance.adMob.HideBannerAds();
		helixAdsScreen.SetActive(true);
		lorravelTools.setGameObjectY(helixAdsScreen, 500f, true);
		lorravelTools.tweenPosition(helixAdsScreen, 0.33f, helixAdsScreen.transform.localPosition.x, 0f, 0f, "expo", true, true);
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch);
	}

	public void closeManokAds()
	{
		GameVars.instance.adMob.ShowBannerAds();
		helixAdsScreen.SetActive(false);
	}

	public void gotoBatoAppSite()
	{
		PlayerPrefs.SetInt(GameVars.instance.saveFileName + "_batoAds2", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.copVsZombie");
		closeBatolAds();
	}

	public void gotoHelixRunAppSite()
	{
		// This sets a per-slot flag and opens the store page without closing any panel.
		PlayerPrefs.SetInt(GameVars.instance.saveFileName + "_helixAds", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.helixRun");
	}

	public void gotoProVersion()
	{
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.dutertegameAdFree");
	}

	public void openTatayPage()
	{
		Application.OpenURL("https://www.facebook.com/examplegamestudio/");
	}

	public void hideBannerAds()
	{
		print("bannerAdHide");
	}

	public void moregames()
	{
		
		// isAndroid chooses between the Android store page and the Apple developer page.
		if(isAndroid)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trainToGensan");
		}
		else
		{
			Application.OpenURL("https://itunes.apple.com/ph/developer/example-developer/id000000000");
		}
	}


	/// <summary>
	/// Adds 3 badges in memory only; they are stored when something later calls saved_tatayBadge.
	/// </summary>
	public void watchAdsReward()
	{
		// Tatay Badge code
		instance.TATAY_BADGE += 3;
	}

	public void gotoTrainToGensan()
	{
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.trainToGensan");
		PlayerPrefs.SetInt(GameVars.instance.saveFileName + "napindutNaAdsTTG", 1);
	}

	// BUY IN GAME CODE!
	public void addBadge(int val)
	{
		// A negative val subtracts, and the new balance is saved straight away.
		TATAY_BADGE += val;
		GameVars.instance.saved_tatayBadge();
	}

	/////////////////////// IN-APP CODE ////////////////////
	public void showInAppScreen()
	{
		INAPP_SCREEN.SetActive(true);
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop);
		GameVars.instance.adMob.HideBannerAds();
	}

	public void closeInAppScreen()
	{
		INAPP_SCREEN.SetActive(false);
	}

	public void showNoInternet()
	{
		noInternetScreen.SetActive(true);
	}

    public void gotoManokNaPulaAppSite()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.manokNaPula");
		PlayerPrefs.SetInt(GameVars.instance.saveFileName + "_manok", 1);
		closeManokAds();
	}



    // more game counter
    public void GOTO_MOREGAMES(int kind)
    {
        // Kinds 1 to 7 each open one store page, some through the methods above so their visit
        // flags get set; any other kind does nothing.
        switch (kind)
        {
            case 1:
                gotoTrainToGensan();
                break;
            case 2:
                gotoBatoAppSite();
                break;
            case 3:
                gotoMananggalAppSite();
                break;
            case 4:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.helixRun");
                break;
            case 5:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bottleKick");
                break;
            case 6:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.runRedRunFree");
                break;
            case 7:
                gotoManokNaPulaAppSite();

                break;

        }
    }
}
