/*
 * Holds the per-run and saved state of the game loop in one scene singleton, and drives a run from
 * its start to game over. startNow resets this state along with Manager, ShopManager and duterte,
 * then starts repeating timers: addMeters counts one meter per second, generateEnemies spawns a
 * batch every 3.3 s, and one-off Invoke calls bring the big boss, dragon balls, help-call bonuses
 * and the staged enemy mixes of genEnemySet0..7. Almost every delayed action is Invoke or
 * InvokeRepeating with a method name given as a string, and ENEMY_ARRAY is itself a list of such
 * names, so renaming a method breaks its timer without a compile error. callGameOver stops these
 * timers, adds the run's tallies to the lifetime stats in PlayerPrefs and schedules the result
 * screen and ads; restartGame then returns pooled objects and shows the main menu. Save keys join
 * a fixed name with saveFileName, so each save name keeps separate values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Other scripts reach this component through the static instance, and it calls the Manager,
/// SoundSystem, ShopManager and ObjectPool singletons directly, so those must exist in the scene
/// before its timers fire.
/// </summary>
public class GameVars : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake by searching the scene for a GameVars component; this class also reads its
    /// own state through it, so nothing should use it before Awake has run.
    /// </summary>
    public static GameVars instance = null;
    public GoogleMobileAdsDemoScript adMob;

    /// <summary>
    /// Multiplied by kills to give the score at game over; reset() puts it back to 1, and
    /// generateBigBoss saves it as the lifetime boss best when it is higher.
    /// </summary>
    public int BIG_BOSS_LEVEL = 1;
    /// <summary>
    /// Every direct spawner refuses to spawn once this reaches 33; resetEnemyCount sets it to 0
    /// again 0.1 s after a start or a restart.
    /// </summary>
    public int enemyCount = 0;
    /// <summary>
    /// Compared by generateEnemyAdict with limits that rise with meters; once a limit is reached,
    /// another enemy type is spawned in place of an adict.
    /// </summary>
    public int adictOnGame = 0;

    public int weaponKind = 1;
    public float weaponDamage = 1.0f;
    public int magazine = 1;
    public float blowBackBulletStrength = 1.0f;


    public GameObject snowParticleGmObj;

    public Text newBestText;
    public Text bestText; 
    /// <summary>
    /// Computed only at game over, as kills times BIG_BOSS_LEVEL; apearGameOver compares it with
    /// highscore.
    /// </summary>
    public int score;
    public int highscore;
    public int kills;
    public bool isGameOver;
    public GameObject gameOverUIscreen;
    public GameObject gameOverScreen;
    public GameObject adsTrainToGen;
    public bool stopGroundSpeed;
    public GameObject whiteFlash;

    public bool canDuterteVoice = true;

    public GameObject dimBoss;
    /// <summary>
    /// Goes up by one on each addMeters call, which is once per second during an unpaused run, and
    /// serves as the difficulty clock for the spawn bands and cooldowns below.
    /// </summary>
    public int meters;

    /// <summary>
    /// Scale factor for world movement in globalMoveX: 0.1 while walking (set by reset and
    /// getBackToWalkDuterte) and 0.00055 while a big boss is on, which nearly stops the ground.
    /// </summary>
    public float groundSpeed;
    public bool canMoveGround;
    /// <summary>
    /// Cleared by generateBigBoss and set again by reset().
    /// </summary>
    public bool bigBossNotOnScene = true;
    public GameObject dimBGSprite;

    public Duterte duterte;

    public GameObject sayan3SliceCollider;
    public bool BIG_BOSS_ON_FIRE = false;
    /// <summary>
    /// While true, generateEnemies spawns nothing once three enemies are active; startNow clears
    /// it.
    /// </summary>
    public bool katataposLngNgHelpCall = false;

    public bool naShowcaseNaAngSayan3 = false;

    public int top3DoneNa;
    public bool kakabiliLngNgSayan3 = false;
    public bool isFireDrumWave = false;
    public bool isInfiniteMagazine = false;

    public bool isUsingMainHandgun = false;
    public bool isHandgun = false;
    public float accuracyStrength;

    public bool isWeaponBomb = false;

    public string duterteFireAnimationName;
    public string duterteWalkAnimationName;

    public AudioClip weaponSounds;
    public GameObject weaponPointGen;
    public GameObject weaponPointCap;
    public GameObject bombPrefab;
    public bool isAutomaticRifle = false;

    public Animator weaponAnimator;
    public GameObject wpnWalkSprite;
    public string weaponAnimatorName;
    public bool isShotgunShell = false;
    public bool isOneShoot = false;
    public bool isBazooka = false;
    public bool isSniper = false;
    public bool isIceGun = false;
    public string uiWeaponCounter;
    public bool isFireWeapon = false;

    public bool needsFewEnemy = false;
    public bool needHugeEnemy = false;
    public bool IS_SUPER_SAYAN = false;
    public bool IS_SUPER_SAYAN_3 = false;
    public bool SUPER_SAYANG3_IS_UNLOCK = false;

    public GameObject badgeUi;

    public GameObject mainMenuGameObject, gameStatGameObject, controlsGameObject;

    public GameObject background;
    public int enemyActive;
    public int starCount = 0;
    public int GameBadgeCnt = 0;

    //bool for ui, etc
    public bool notOnMainMenu = false;

    public int dragonballCount;

    public GameObject rateUsScreen;

    public GameObject duterteMainMenu;


    public bool kakabiliLngNiBato = false;
    /// <summary>
    /// Lifetime tallies, read by loadAllStats and written by saveAllStats; callGameOver adds the
    /// run's st_ counters to them before saving.
    /// </summary>
    public int overAllKills;
    public int overAllBadges;
    public int overAllNasaksak;
    public int overAllNasuntok;
    public int overAllNahaloblaks;
    public int overAllNasagasaan;
    public int overAllNabato;
    public int overAllBestScore;
    public int overAllBigBossBest;

    /// <summary>
    /// Per-run counters that reset() sets to zero; at game over each one is added to its overAll
    /// counterpart, with st_naGranada going into overAllBadges.
    /// </summary>
    public int st_naGranada;
    public int st_nasaksak;
    public int st_nasuntok;
    public int st_nahaloblaks;
    public int st_nasagasaan;
    public int st_nabato;
    public int enemySortingOrderCount;
    public bool HELP_CALL_IS_ATTACKING = false;

    public bool dontShowBannerInMainMenu;
    public GameObject pauseScreen;
    public bool BIG_BOSS_IS_ON = false;

    //FX
    public Image sideBlackUp;
    public Image sideBlackDown;

    /// <summary>
    /// Set when a one-at-a-time spawner creates a killer or a motorcycle; each blocks another of
    /// its kind in the early meters, and reset() clears both.
    /// </summary>
    public bool killerIsAlive = false;
    public bool motorIsAlive = false;

    /// <summary>
    /// showStatsScreen fills these by fixed index: 0 kills, 1 badges, 2 nasuntok, 3 nahaloblaks, 4
    /// nasaksak, 5 boss best, 6 best score, 7 nabato, 8 nasagasaan, so the array needs at least
    /// nine entries.
    /// </summary>
    public Text[] txtStats;
    public GameObject statscreen;

    public GameObject alingDionisya;
    public Text scoreText;

    /// <summary>
    /// Static, so it counts game overs across runs for the whole session, and the shown code never
    /// saves it. It drives the ad cadence, the opening enemy mix, motorcycle and dragon-ball timing
    /// and the promotional screens.
    /// </summary>
    public static int gameOverCount = 0;

    public GameObject loadingScreen;
    bool isOnce = false;
    bool isDoneCallingNewHighScore;

    /// <summary>
    /// Joined to every PlayerPrefs and SecurePrefs key used here; changing it reads and writes a
    /// separate set of saved values.
    /// </summary>
    public string saveFileName = "save1";

    string AppName = "Duterte Fighting Crime"; //this is your app name
    string AppID = "YOUR_FACEBOOK_APP_ID"; //this is your facebook app id
    string ImageFB = "http://i.imgur.com/83kRhyO.png"; //this is your image who wants to appear in the post, but remember that must be a image source (http...).
    string freeAppLink = "http://itunes.apple.com/us/app/duterte-fighting-crime/idYOUR_APP_STORE_ID?ls=1&mt=8"; //this is the download app link of the game. (appstore, google play, etc)
    string AppURL;

    public GameObject mainMenuScreen, creditsScreen, shareScreen;

    /// <summary>
    /// Holds names of spawn methods, repeated to weight them. generateEnemies and the one-at-a-time
    /// spawners pass a random entry to Invoke, so every entry must name a method of this class.
    /// </summary>
    public List<string> ENEMY_ARRAY;

    public GameObject pauseMenu;




    /// <summary>
    /// The timers are staggered: the boss object is switched on at 0.1 s and off again at 2 s, the
    /// first-try check runs at 0.25 s, and the loading screen, which covers all of this, is hidden
    /// at 3.3 s.
    /// </summary>
    void Awake()
    {
        instance = FindObjectOfType(typeof(GameVars)) as GameVars;
        Application.targetFrameRate = 55;
        Invoke("checkIfFirstTry", .25f);
        Invoke("disableLoadingScreen", 3.3f);
        Invoke("enableBossAtFirst", 0.1f);
        //must disable boss at first, para di agad kusa nung boss
        Invoke("disableBossAtFirst", 2f);
      

    }
    void disableBossAtFirst()
    {
        Manager.instance.bigBoss.SetActive(false);
    }
    public void enableBossAtFirst()
    {
        Manager.instance.bigBoss.SetActive(true);
    }
    void hulingXmas()
    {
        SoundSystem.instance.playHulingMeryXmas();
    }
    void disableLoadingScreen()
    {
        loadingScreen.SetActive(false);
    }
    /// <summary>
    /// First-try state lasts one launch. The saved flag is read first, and if Manager still reports
    /// "yes", "no" is written straight away so the next launch reads "no". The first launch also
    /// suppresses the main-menu banner. naShowcaseNaAngSayan3 counts as done when gun 27 is owned,
    /// when the saved flag says so, or when this is not a first try.
    /// </summary>
    public void checkIfFirstTry()
    {
        //set menu screen to main first
        if (PlayerPrefs.GetString("isFirstTry" + saveFileName) == "no")
            Manager.instance.isFirstTry = "no";

        if (Manager.instance.isFirstTry == "yes")
        {
            PlayerPrefs.SetString("isFirstTry" + saveFileName, "no");

        }
        if (Manager.instance.isFirstTry == "yes")
        {
            dontShowBannerInMainMenu = true;
        }

        if (ShopManager.instance.guns[27].isUnlocked)
        {
            naShowcaseNaAngSayan3 = true;
        }
        if (PlayerPrefs.GetInt(saveFileName + "naShowcaseNaAngSayan3") == 1 || Manager.instance.isFirstTry == "no")
            naShowcaseNaAngSayan3 = true;
    }
    /// <summary>
    /// Runs after Awake, so saved stats and the high score are loaded before any run starts. The
    /// side bars are made transparent at once, so they appear only when generateBigBoss fades them
    /// in.
    /// </summary>
    void Start()
    {
        if (!Manager.instance.hasGameplayStar)
        {
            Manager.instance.starText.gameObject.SetActive(false);
            badgeUi.gameObject.SetActive(false);
        }


        sideBlackUp.CrossFadeAlpha(0, 0f, false);
        sideBlackDown.CrossFadeAlpha(0, 0f, false);

        loadAllStats();
        if (PlayerPrefs.GetInt(saveFileName + "sayan_3_is_unlock") == 1)
            SUPER_SAYANG3_IS_UNLOCK = true;
        // Only a positive saved score replaces the highscore value set in the inspector.
        if (PlayerPrefs.GetInt("highScore" + saveFileName) > 0)
            highscore = PlayerPrefs.GetInt("highScore" + saveFileName);

    }
    /// <summary>
    /// Missing keys read as 0. overAllBestScore shares the "highScore" key that apearGameOver
    /// writes, so it is refreshed here but saveAllStats does not write it.
    /// </summary>
    public void loadAllStats()
    {
        overAllKills = PlayerPrefs.GetInt("ov_kills" + saveFileName);
        overAllBadges = PlayerPrefs.GetInt("ov_badges" + saveFileName);
        overAllNasaksak = PlayerPrefs.GetInt("ov_nasaksak" + saveFileName);
        overAllNasuntok = PlayerPrefs.GetInt("ov_nasuntok" + saveFileName);
        overAllNahaloblaks = PlayerPrefs.GetInt("ov_nahaloblaks" + saveFileName);
        overAllNasagasaan = PlayerPrefs.GetInt("ov_nasagasaan" + saveFileName);
        overAllNabato = PlayerPrefs.GetInt("ov_nabato" + saveFileName);
        overAllBigBossBest = PlayerPrefs.GetInt("ov_bigBossBest" + saveFileName);
        overAllBestScore = PlayerPrefs.GetInt("highScore" + saveFileName);

    }
    public void saveAllStats()
    {
        PlayerPrefs.SetInt("ov_kills" + saveFileName, overAllKills);
        PlayerPrefs.SetInt("ov_badges" + saveFileName, overAllBadges);
        PlayerPrefs.SetInt("ov_nasaksak" + saveFileName, overAllNasaksak);
        PlayerPrefs.SetInt("ov_nasuntok" + saveFileName, overAllNasuntok);
        PlayerPrefs.SetInt("ov_nahaloblaks" + saveFileName, overAllNahaloblaks);
        PlayerPrefs.SetInt("ov_nasagasaan" + saveFileName, overAllNasagasaan);
        PlayerPrefs.SetInt("ov_nabato" + saveFileName, overAllNabato);
        PlayerPrefs.SetInt("ov_bigBossBest" + saveFileName, overAllBigBossBest);
    }
    /// <summary>
    /// Repeated every 20 s from startNow; nothing spawns while paused or in IS_SUPER_SAYAN_3,
    /// otherwise a pooled star appears at (12, -2.3).
    /// </summary>
    public void genStar()
    {

        if (Manager.instance.gameIsPaused || GameVars.instance.IS_SUPER_SAYAN_3)
        {
            return;
        }
        ObjectPool.instance.GetObjectForType("star", true, new Vector2(12.0f, -2.3f), 1, false, false, "none");

    }
    // Update is called once per frame
    void Update()
    {

    }

    public void StartGame()
    {

    }

    /// <summary>
    /// Setting Time.timeScale to 0 freezes scaled updates and pending Invoke timers, but unlike
    /// showPauseMenu this does not set Manager.gameIsPaused.
    /// </summary>
    public void pauseNow()
    {
        Time.timeScale = 0;
        pauseScreen.gameObject.SetActive(true);
        SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch);
    }

    /// <summary>
    /// Resumes at a time scale of 1.1, slightly faster than real time; gotoYes and gotoNo restore 1
    /// instead.
    /// </summary>
    public void unPauseNow()
    {
        Time.timeScale = 1.1f;
        pauseScreen.gameObject.SetActive(false);
    }
    /// <summary>
    /// cancel other bonus weapons i.e. shotgun in bonus
    /// </summary>
    public void cancelGenAnotherBonusWepon()
    {
        // Only this component's pending calls are dropped; duterte and Manager hold their own,
        // which cancelAllBonusWeaponGen cancels as well.
        CancelInvoke("genAnotherBonusWeapon");
    }
    /// <summary>
    /// if pls using appply now, dun sa duterte script, check kung may laman yung usingcurrentweapon
    /// </summary>
    public void genAnotherBonusWeapon()
    {
        if (Manager.instance.gameIsPaused)
        {
            return;
        }
        Manager.instance.bonusWeapon.SetActive(true);
    }
    /// <summary>
    /// Enters boss mode: switches the music, dims the scene, fades the side bars in over 1 s,
    /// refills and recolours the boss bar and drops groundSpeed to 0.00055. BIG_BOSS_IS_ON then
    /// makes generateEnemies and the one-at-a-time spawners return early until bigBossDead clears
    /// it.
    /// </summary>
    public void generateBigBoss()
    {
        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playBigBossMusic();
        if (!GameVars.instance.duterte.is_charging_superSayan)
            GameVars.instance.duterte.playStandingIdleAnim();
        dimBoss.SetActive(true);
        Manager.instance.bigBossSettings.bigBossStats.SetActive(true);
        sideBlackUp.CrossFadeAlpha(1, 1f, false);
        sideBlackDown.CrossFadeAlpha(1, 1f, false);
        Manager.instance.bigBossSettings.healthBarFill.fillAmount = 1;
        // The bar's colour is (118, 113, 141) in 0-255 terms, scaled to the 0-1 range that Color takes.
        lorravelTools.changeColorImage(new Color(118 / 255f, 113 / 255f, 141 / 255f, 1f), Manager.instance.bigBossSettings.healthBarFill);

        // Both UI pieces are first collapsed to zero height, so the tweens that follow grow them
        // from nothing.
        lorravelTools.setScaleY(Manager.instance.bigBossSettings.bigbossUILine, 0);
        lorravelTools.setScaleY(Manager.instance.bigBossSettings.bigBossNameTxt.gameObject, 0);
        lorravelTools.tweenScale(Manager.instance.bigBossSettings.bigbossUILine, 2f, 1f, 1.2f, 0, "elastic", true);

        lorravelTools.tweenScale(Manager.instance.bigBossSettings.bigBossNameTxt.gameObject, 2f, 1f, 1.2f, .33f, "elastic", true);
        lorravelTools.tweenScale(Manager.instance.bigBossSettings.bigbossUILine, 1, 1f, 0, 2.33f, "expo", false);
        lorravelTools.tweenScale(Manager.instance.bigBossSettings.bigBossNameTxt.gameObject, 1, 1f, 0, 2f, "expo", false);

        Manager.instance.bigBossSettings.bigbossLevelTxt.text = "LEVEL " + GameVars.instance.BIG_BOSS_LEVEL;
        groundSpeed = 0.00055f;
        SoundSystem.instance.playAudioClip(SoundSystem.instance.bigBossApear);
        Manager.instance.bigBoss.SetActive(true);
        BIG_BOSS_IS_ON = true;
        bigBossNotOnScene = false;


        // Pending bonus-weapon timers here, on duterte and on Manager are dropped so none fires
        // during the fight; at most one weapon may be granted just below.
        cancelAllBonusWeaponGen();
        //set highest bigboss here
        if (GameVars.instance.BIG_BOSS_LEVEL > PlayerPrefs.GetInt("ov_bigBossBest" + saveFileName))
        {
            // The lifetime boss best goes to PlayerPrefs as soon as the boss appears, not only
            // through saveAllStats at game over.
            PlayerPrefs.SetInt("ov_bigBossBest" + saveFileName, GameVars.instance.BIG_BOSS_LEVEL);
            overAllBigBossBest = PlayerPrefs.GetInt("ov_bigBossBest" + saveFileName);
        }

        //give another gun after big boss is out
        if (GameVars.instance.isUsingMainHandgun && !IS_SUPER_SAYAN)
        {
            // A weapon is granted only when no object tagged bonusWeapon is active, so this path
            // hands out at most one.
            GameObject[] bonusWeapons = GameObject.FindGameObjectsWithTag("bonusWeapon");
            if (bonusWeapons.Length <= 0)
            {
                genAnotherBonusWeapon();
            }
        }
    }
    public void cancelAllBonusWeaponGen()
    {
        CancelInvoke("genAnotherBonusWeapon");
        GameVars.instance.duterte.cancelGenBonusWeapon();
        Manager.instance.cancelGenBonusWeapon();
    }
    /// <summary>
    /// Ends boss mode and schedules the next boss 95–100 s later while the lifetime boss best is at
    /// most 1, and 140–155 s later otherwise. getBackToWalkDuterte runs after BIG_BOSS_IS_ON is
    /// cleared because it returns early while that flag is set.
    /// </summary>
    public void bigBossDead()
    {
        GameVars.instance.BIG_BOSS_IS_ON = false;
        dimBoss.SetActive(false);
        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playGameplayMusic();

        if (GameVars.instance.duterte.is_charging_superSayan)
            GameVars.instance.duterte.STOP_CHARGE_SUPER_SAYAN();
        getBackToWalkDuterte();


        if (GameVars.instance.IS_SUPER_SAYAN_3)
            GameVars.instance.duterte.StopRapidWave();

        sideBlackUp.CrossFadeAlpha(0, 1f, false);
        sideBlackDown.CrossFadeAlpha(0, 1f, false);

        Manager.instance.bigBossSettings.bigBossStats.SetActive(false);

        if (overAllBigBossBest <= 1)
        {
            Invoke("generateBigBoss", lorravelTools.randomInt(95, 100));
        }
        else
        {
            Invoke("generateBigBoss", lorravelTools.randomInt(140, 155));
        }
    }
    /// <summary>
    /// Restores walking (groundSpeed 0.1) only when no boss or help call is attacking and duterte
    /// is alive; otherwise the current speed and animation are left as they are.
    /// </summary>
    public void getBackToWalkDuterte()
    {
        if (GameVars.instance.BIG_BOSS_IS_ON || GameVars.instance.HELP_CALL_IS_ATTACKING || GameVars.instance.duterte.isDead)
        {
            return;
        }
        GameVars.instance.groundSpeed = 0.1f;
        GameVars.instance.duterte.playWalkAnimation();

    }
    /// <summary>
    /// Runs every 3.3 s from startNow. Before 8 m one active enemy blocks a batch, and before 60 m
    /// four do; then x, the upper bound of the batch size, grows with meters. At 100 m, for
    /// example, x is 4 and one to four random ENEMY_ARRAY entries are invoked, each after its own
    /// delay; from 31 to 39 m no threshold applies and x stays 1.
    /// </summary>
    public void generateEnemies()
    {
        if (Manager.instance.gameIsPaused || BIG_BOSS_IS_ON)
        {
            return;
        }
        int x = 1;
        // FindGameObjectsWithTag returns only active objects, so pooled, inactive enemies are not
        // counted.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");

        //wala lolok kapag naguumpisa helpcall
        //BABALIK KAPAG NASIRA NA
        if (katataposLngNgHelpCall)
        {
            if (enemies.Length >= 3)
            {
                return;
            }

        }

        if (meters < 8 && enemies.Length >= 1)
            return;
        if (meters < 60 && enemies.Length >= 4)
            return;


        // The thresholds are tested in rising order and the last one met wins; at 250 m, for
        // example, x ends at 10.
        if (meters <= 30)
        {
            x = 2;
        }

        if (meters >= 40)
        {
            x = 4;
        }

        if (meters >= 120)
        {
            x = 7;
        }
        if (meters >= 150)
        {
            x = 8;
        }
        if (meters >= 200)
        {
            x = 10;
        }
        if (meters >= 330)
        {
            x = 15;
        }

        if (meters >= 450)
        {
            x = 20;
        }

        if (meters >= 700)
        {
            x = 25;
        }
        if (meters < 7 && enemies.Length >= 2 && Manager.instance.taposNaAngTutorial == 0)
        {
            return;
        }
        // The number of spawns is one draw from 1..x. Each spawn gets its own random delay between
        // 0 and 1.55 s.
        int spawns = lorravelTools.randomInt(1, x);
        for (int i = 1; i <= spawns; i++)
        {
            Invoke(ENEMY_ARRAY[lorravelTools.randomInt(0, ENEMY_ARRAY.Count - 1)], lorravelTools.randomDecimal(0, 1.55f));
        }

        // Extra waves run only while no help call is attacking: needHugeEnemy adds seven delayed
        // picks plus one direct spawn per pick, and needsFewEnemy adds a few picks invoked at
        // once.
        if (!HELP_CALL_IS_ATTACKING)
        {
            if (needHugeEnemy)
            {
                
                for (int i = 1; i <= 7; i++)
                {
                    Invoke(ENEMY_ARRAY[lorravelTools.randomInt(0, ENEMY_ARRAY.Count - 1)], lorravelTools.randomDecimal(0, 1.55f));
                    // The direct spawn's type is rolled in a chain: 1 in 5 gives a vehicle roll (a
                    // motorcycle 1 in 6 up to 77 m and 1 in 3 after, otherwise matobato); failing
                    // that, a killer about 1 in 4, then an adict 1 in 12, then a thief 4 in 5,
                    // otherwise matobato.
                    if (lorravelTools.randomInt(1, 5) == 1)
                    {
                        if (meters <= 77)
                        {
                            if (lorravelTools.randomInt(1, 6) == 1)
                            {
                                generateMotorCycle();
                            }
                            else
                                generateMatobato();
                        }
                        else
                        {
                            if (lorravelTools.randomInt(1, 3) == 1)
                            {
                                generateMotorCycle();
                            }
                            else
                                generateMatobato();
                        }
                        
                    }
                    else if (lorravelTools.randomInt(1, 4) == 1)
                    {
                        generateEnemyKiller();
                    }
                    else if (lorravelTools.randomInt(1, 12) == 1)
                    {
                        generateEnemyAdict();
                    }
                    else if (lorravelTools.randomInt(1, 5) != 1)
                    {
                        generateEnemyThief();
                    }
                    else
                    {
                        generateMatobato();
                    }
          

                }

            }

            if (needsFewEnemy)
            {
                for (int i = 1; i <= lorravelTools.randomInt(2, 3); i++)
                {
                    Invoke(ENEMY_ARRAY[lorravelTools.randomInt(0, ENEMY_ARRAY.Count - 1)], 0f);
                }
            }
        }

    }
    public void randomThiefAdict()
    {
    }
    public void randomThiefAdictKiller()
    {

    }
    /// <summary>
    /// Each direct spawner refuses after game over or at 33 counted enemies, and fetches the pooled
    /// enemy at Vector2.zero.
    /// </summary>
    public void generateEnemyThief()
    {
        if (isGameOver)
            return;
        if (enemyCount >= 33)
            return;
        ObjectPool.instance.GetObjectForType("enemyThief", true, Vector2.zero, 1, true, false, "none");

    }
    /// <summary>
    /// The bands are tested in order of meters, and the first band whose adict limit has been
    /// reached spawns a substitute instead. At 30 m with two adicts, the first limit is drawn as 2
    /// or 3: on 2 a thief comes, on 3 no later band applies and an adict spawns. At 120 m with four
    /// adicts and a lifetime boss best of 1, killerOdds is 7, so about one call in seven gives a
    /// killer and the rest give a thief.
    /// </summary>
    public void generateEnemyAdict()
    {
        if (isGameOver)
            return;
        if (meters <= 40 && adictOnGame >= lorravelTools.randomInt(2, 3))
        {
            generateEnemyThief();
            return;
        }
        if (meters <= 77 && adictOnGame >= 3)
        {
            generateEnemyThief();
            return;
        }
        if (meters <= 150 && adictOnGame >= 4)
        {
            int killerOdds = 4;
            if (overAllBigBossBest <= 2)
            {
                killerOdds = 7;
            }
            if (lorravelTools.randomInt(1, killerOdds) == 1)
            {
                generateEnemyKiller();
            }
            else generateEnemyThief();
            return;
        }
        if (meters <= 200 && adictOnGame >= 5)
        {
            int killerOdds = 3;
            if (overAllBigBossBest <= 2)
            {
                killerOdds = 6;
            }
            if (lorravelTools.randomInt(1, killerOdds) == 1)
            {
                generateEnemyKiller();
            }
            else generateMatobato();
            return;
        }
        if (meters <= 330 && adictOnGame >= 6)
        {
            if (lorravelTools.randomInt(1, 3) == 1)
            {
                generateEnemyKiller();
            }
            else generateMatobato();
            return;
        }
        // The cap is checked only here, after the bands; substitutes spawned above go through
        // their own generators, which apply the same cap of 33.
        if (enemyCount >= 33)
            return;
        ObjectPool.instance.GetObjectForType("enemyAdict", true, Vector2.zero, 1, true, false, "none");
    }
    public void generateEnemyKiller()
    {
        if (isGameOver)
            return;
        if (enemyCount >= 33)
            return;

        ObjectPool.instance.GetObjectForType("enemyKiller", true, Vector2.zero, 1, true, false, "none");
    }
    public void generateMotorCycle()
    {
        if (isGameOver)
            return;
        if (enemyCount >= 33)
            return;

        ObjectPool.instance.GetObjectForType("enemyMotor", true, Vector2.zero, 1, true, false, "none");
    }

    public void generateMatobato()
    {
        if (isGameOver)
            return;
        if (enemyCount >= 33)
            return;

        ObjectPool.instance.GetObjectForType("enemyMato", true, Vector2.zero, 1, true, false, "none");
    }

    /// <summary>
    /// Cooldown flags cleared by the one-at-a-time spawners and set again by the setCanKillerTrue
    /// and setCanMotorTrue timers; callGameOver cancels those timers and reset() sets both flags
    /// true.
    /// </summary>
    bool canKiller = true;

    bool canMotor = true;

    /// <summary>
    /// Reached through ENEMY_ARRAY. During the 6.3 s cooldown before 200 m another random entry is
    /// invoked instead, and before 40 m a living killer blocks a new one; from 200 m on, killers
    /// can follow each other without waiting.
    /// </summary>
    public void generateEnemyKillerOneAtATime()
    {
        if (Manager.instance.gameIsPaused || BIG_BOSS_IS_ON)
        {
            return;
        }


        if (canKiller == false && meters < 200)
        {
            Invoke(ENEMY_ARRAY[lorravelTools.randomInt(0, ENEMY_ARRAY.Count - 1)], 0f);
            return;
        }
        if (killerIsAlive && meters < 40)
        {
            return;
        }

        if (enemyCount >= 33)
            return;
        killerIsAlive = true;
        canKiller = false;
        ObjectPool.instance.GetObjectForType("enemyKiller", true, Vector2.zero, 1, true, false, "none");
        Invoke("setCanKillerTrue", 6.3f);
    }
    void setCanKillerTrue()
    {
        canKiller = true;
    }

    /// <summary>
    /// Same pattern for motorcycles: a substitute is spawned during the cooldown before 420 m, and
    /// a living motorcycle blocks a new one before 200 m. The cooldown after a spawn depends on
    /// meters: 45 s up to 180 m, 10 s from 181 to 419 m, and 7 s from 420 m.
    /// </summary>
    public void generateEnemyMotorAtATime()
    {
        print(canMotor + "  " + motorIsAlive + "   GENE MOTOR!!!");
        if (Manager.instance.gameIsPaused || BIG_BOSS_IS_ON)
        {
            return;
        }

        if (canMotor == false && meters < 420)
        {
            Invoke(ENEMY_ARRAY[lorravelTools.randomInt(0, ENEMY_ARRAY.Count - 1)], 0f);
            return;
        }
        if (motorIsAlive && meters < 200)
        {
            return;
        }

        if (enemyCount >= 33)
            return;
        motorIsAlive = true;
        canMotor = false;
        ObjectPool.instance.GetObjectForType("enemyMotor", true, Vector2.zero, 1, true, false, "none");
        if (meters >= 420)
            Invoke("setCanMotorTrue", 7);
        else if (meters <= 180)
            Invoke("setCanMotorTrue", 45);
        else
            Invoke("setCanMotorTrue", 10);
    }
    void setCanMotorTrue()
    {
        canMotor = true;
    }

    /// <summary>
    /// Clears per-run state and builds the opening enemy mix. The first three runs of a session
    /// (gameOverCount 0 to 2) get two thieves and one adict; later runs get a motorcycle-only list
    /// one time in five and four matobato otherwise. The genEnemySet timers then replace the mix at
    /// 7, 40, 77, 200, 330, 450, 550 and 700 s, which roughly matches the meter bands because
    /// meters go up once per second.
    /// </summary>
    public void reset()
    {
        dragonballCount = 0;
        SoundSystem.instance.nasabiNaAngBUlly = false;
        Manager.instance.dragonBallStats.container.SetActive(false);
        BIG_BOSS_LEVEL = 1;
        BIG_BOSS_ON_FIRE = false;
        bigBossNotOnScene = true;
        IS_SUPER_SAYAN = false;
        IS_SUPER_SAYAN_3 = false;

        canMotor = true;
        canKiller = true;
        killerIsAlive = false;
        motorIsAlive = false;
        score = 0;
        kills = 0;

        st_naGranada = 0;
        st_nasaksak = 0;
        st_nasuntok = 0;
        st_nahaloblaks = 0;
        st_nasagasaan = 0;
        st_nabato = 0;
        groundSpeed = 0.1f;
        BIG_BOSS_IS_ON = false;
        HELP_CALL_IS_ATTACKING = false;
        Manager.instance.CAYATANO_IS_ON = false;
        meters = 0;
        starCount = 0;
        isGameOver = false;
        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playGameplayMusic();
        magazine = 0;

        Manager.instance.bigBossSettings.bigBossStats.SetActive(false);
        // Dragon-ball timers left from a previous run are dropped before startNow schedules new
        // ones.
        CancelInvoke("generateDragonBull");
        if (gameOverCount <= 2)
        {
            SET_ENEMY_ARRAY(2, 0, 1, 0, 0);
        }
        else if (lorravelTools.randomInt(1, 5) == 1)
        {
            SET_ENEMY_ARRAY(0, 0, 0, 0, 1);
        }
        else
        {
            SET_ENEMY_ARRAY(0, 4, 0, 0, 0);
        }
        Invoke("genEnemySet0", 7);
        Invoke("genEnemySet1", 40);
        Invoke("genEnemySet2", 77);
        Invoke("genEnemySet3", 200);
        Invoke("genEnemySet4", 330);
        Invoke("genEnemySet5", 450);
        Invoke("genEnemySet6", 550);
        Invoke("genEnemySet7", 700);


    }
    public void genEnemySet0()
    {
        SET_ENEMY_ARRAY(4, 0, 2, 0, 0);
    }
    /// <summary>
    /// Gives 17 entries, so each pick is a killer attempt 7 times in 17 and a thief 6 times in 17.
    /// </summary>
    public void genEnemySet1()
    {
        SET_ENEMY_ARRAY(6, 1, 3, 7, 0);
    }
    public void genEnemySet2()
    {
        SET_ENEMY_ARRAY(2, 2, 3, 9, 0);
    }
    /// <summary>
    /// Gives 24 entries: 14 killer attempts and one motorcycle attempt.
    /// </summary>
    public void genEnemySet3()
    {
        SET_ENEMY_ARRAY(1, 4, 4, 14, 1);
    }
    public void genEnemySet4()
    {
        SET_ENEMY_ARRAY(0, 1, 4, 12, 4);
    }
    public void genEnemySet5()
    {
        SET_ENEMY_ARRAY(0, 1, 7, 8, 3);
    }
    public void genEnemySet6()
    {
        SET_ENEMY_ARRAY(0, 0, 10, 10, 5);
    }
    public void genEnemySet7()
    {
        SET_ENEMY_ARRAY(0, 0, 15, 10, 3);
    }
    /// <summary>
    /// Called once per second from startNow. No meter passes while gameIsPaused, and the label is
    /// rewritten only while it is visible.
    /// </summary>
    public void addMeters()
    {
        if (Manager.instance.gameIsPaused)
        {
            return;
        }
        meters++;

        if (Manager.instance.meterTxt.gameObject.activeSelf)
        {
            Manager.instance.meterTxt.text = "meters: " + meters;
        }
    }

    //Game mechanics

    public void closeStatsScreen()
    {
        statscreen.SetActive(false);
        adMob.ShowBannerAds();
    }
    /// <summary>
    /// Reloads from PlayerPrefs before display, so it shows the totals saved by the last
    /// callGameOver or generateBigBoss.
    /// </summary>
    public void showStatsScreen()
    {

        statscreen.SetActive(true);

        loadAllStats();
        txtStats[0].text = "" + overAllKills;
        txtStats[1].text = "" + overAllBadges;
        txtStats[2].text = "" + overAllNasuntok;
        txtStats[3].text = "" + overAllNahaloblaks;
        txtStats[4].text = "" + overAllNasaksak;

        txtStats[7].text = "" + overAllNabato;
        txtStats[8].text = "" + overAllNasagasaan;

        txtStats[5].text = "" + overAllBigBossBest;
        txtStats[6].text = "" + overAllBestScore;

        SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch);
        adMob.HideBannerAds();
    }

    /// <summary>
    /// Runs once per run, because isGameOver blocks repeat calls until reset() clears it. It
    /// cancels every run timer by name, raises the session gameOverCount, sets gameIsPaused so the
    /// repeating generators return early, and schedules the result screen 3.3 s later.
    /// </summary>
    public void callGameOver()
    {

        if (isGameOver)
        {
            return;
        }
        sideBlackUp.CrossFadeAlpha(0, 1f, false);
        sideBlackDown.CrossFadeAlpha(0, 1f, false);
        kakabiliLngNiBato = false;

        CancelInvoke("genAnotherBonusWeapon");
        CancelInvoke("generateBigBoss");
        CancelInvoke("generateBatoBonus");
        CancelInvoke("generateMiriamBonus");
        CancelInvoke("generateCayatanoBonus");
        CancelInvoke("setCanMotorTrue");
        CancelInvoke("setCanKillerTrue");
        CancelInvoke("genEnemySet0");
        CancelInvoke("genEnemySet1");
        CancelInvoke("genEnemySet2");
        CancelInvoke("genEnemySet3");
        CancelInvoke("genEnemySet4");
        CancelInvoke("genEnemySet5");
        CancelInvoke("genEnemySet6");
        CancelInvoke("genEnemySet7");

        // Raised before the ad checks below, so the first game over of a session counts as 1.
        gameOverCount += 1;
        CancelInvoke("generateDragonBull");


        Manager.instance.gameIsPaused = true;
        isGameOver = true;
        gameOverScreen.SetActive(true);
        controlsGameObject.SetActive(false);
        gameStatGameObject.SetActive(false);
        Invoke("apearGameOver", 3.3f);


        // The run's tallies are added to the lifetime totals here and written by saveAllStats
        // below.
        overAllKills += kills;
        overAllBadges += st_naGranada;
        overAllNasuntok += st_nasuntok;
        overAllNasaksak += st_nasaksak;
        overAllNahaloblaks += st_nahaloblaks;
        overAllNabato += st_nabato;
        overAllNasagasaan += st_nasagasaan;

        // For example, 25 kills at BIG_BOSS_LEVEL 3 give a score of 75.
        score = kills * GameVars.instance.BIG_BOSS_LEVEL;

        scoreText.text = "" + score;
        wpnWalkSprite.SetActive(false);


        Invoke("goAlingDyonisya", .25f);

        ShopManager.instance.checkIf3TimesNaLumitawAngLastBuy();
        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playWreckingballMusic();

        // alingDionisya is placed high above the view here, and goAlingDyonisya tweens it down
        // 0.25 s later.
        lorravelTools.setGameObjectY(alingDionisya.gameObject, 15.97f, true);
        if (PlayerPrefs.GetInt("tutotialFinish" + GameVars.instance.saveFileName) == 1)
        {
            Manager.instance.taposNaAngTutorial = 1;
        }


        ShopManager.instance.checkIfHasNEWonShop();


        saveAllStats();

        saved_tatayBadge();
        // With ads on, a Unity ad shows on every fourth game over, and an interstitial is
        // requested on even counts and shown on odd ones: count 4 requests it, count 5 shows it.
        if (Manager.instance.GAME_HAS_ADS)
        {
            if (gameOverCount % 4 == 0)
                UnityAds.instance.showUnityAds();

            if ((gameOverCount + 2) % 2 == 0)
            {
                adMob.RequestInterstitial();
            }
            if ((gameOverCount + 1) % 2 == 0)
            {
                print("show admob inter ads");
                adMob.ShowInterstitial();
            }

        }


        GameVars.instance.duterte.StopSuperSayanChargeForCleaning();
        // Dragon balls still in the scene go back to the pool so none carry over into the next
        // run.
        GameObject[] dragonBalls = GameObject.FindGameObjectsWithTag("dragonbull");

        for (int i = 0; i <= dragonBalls.Length - 1; i++)
        {
            dragonBalls[i].GetComponent<dragonball>().poolIt();
        }

        // On a first-try launch, naShowcaseNaAngSayan3 is set and saved from the second game over
        // on.
        if (naShowcaseNaAngSayan3 == false && Manager.instance.isFirstTry == "yes" && gameOverCount >= 2)
        {
            naShowcaseNaAngSayan3 = true;
            PlayerPrefs.SetInt(instance.saveFileName + "naShowcaseNaAngSayan3", 1);
        }




        adMob.ShowBannerAds();





    }
    public void saved_tatayBadge()
    {
        SecurePrefs.SetInt(instance.saveFileName + "tataybadge", Manager.instance.TATAY_BADGE);
    }
    void showUNityAds()
    {
        UnityAds.instance.showUnityAds();
    }
    void goAlingDyonisya()
    {
        lorravelTools.tweenPosition(alingDionisya.gameObject, 1.55f, -7.2f, 4f, .33f, "bounce", true, true, "none");
    }
    void deactivateMainMenuObjects()
    {
        mainMenuGameObject.SetActive(false);
    }
    void activateMainMenuObjects()
    {
        mainMenuGameObject.SetActive(true);
    }
    /// <summary>
    /// Runs 3.3 s after game over. A new best goes straight to PlayerPrefs. The ad panel is shrunk
    /// to zero so that showTranToGenAds can either grow it 0.7 s later or leave it hidden.
    /// </summary>
    void apearGameOver()
    {
        newBestText.gameObject.SetActive(false);
        if (score > highscore)
        {
            highscore = score;
            newBestText.gameObject.SetActive(true);
            PlayerPrefs.SetInt("highScore" + saveFileName, highscore);

        }

        gameOverUIscreen.SetActive(true);

        //apear ads banner hero na madali lang mamiss

        lorravelTools.setScaleXY(adsTrainToGen, 0, 0);
        Invoke("showTranToGenAds", .7f);

        ronaldBato.instance.resetBato();
        CayatanoLaser.instance.balikNaCayatano();

        bestText.text = "BEST IS " + highscore;
    }
    /// <summary>
    /// The panel stays hidden once its ad has been tapped (a saved flag), when there is no
    /// internet, on the first game over of the session, and on a first-try launch.
    /// </summary>
    void showTranToGenAds()
    {
        //check kung merong NA PINDOT na ad
        if (PlayerPrefs.GetInt(saveFileName + "napindutNaAdsTTG") == 1 || !lorravelTools.checkInternet())
            return;
        if (gameOverCount <= 1)
            return;
        if (Manager.instance.isFirstTry == "yes")
            return;


        lorravelTools.tweenScale(adsTrainToGen, .7f, 1f, 1f, 0, "expo", true);
    }
    public void hideLoadingScreen()
    {

        loadingScreen.SetActive(false);
    }
    /// <summary>
    /// Returns from the result screen to the main menu. gameIsPaused stays true, duterte is moved
    /// to y -100 out of view, and every active enemy, fire wave, star, half-body enemy and bonus
    /// object found by tag goes back to its pool.
    /// </summary>
    public void restartGame()
    {


        SoundSystem.instance.StopAllSounds();
        SoundSystem.instance.playMainMenuMusic();


        Manager.instance.fog.SetActive(false);
        mainMenuGameObject.SetActive(true);
        mainMenuScreen.SetActive(true);
        gameOverScreen.SetActive(false);
        gameOverUIscreen.SetActive(false);

        Manager.instance.gameIsPaused = true;
        notOnMainMenu = false;

        lorravelTools.setGameObjectY(duterte.gameObject, -100f, false);

        instance.stopGroundSpeed = false;
        dimBoss.SetActive(false);


        // Background colliders stay off on the menu; startNow switches them on again.
        lorravelTools.disableEnableColliders2D(false, background);
        GameObject[] pooled = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i <= pooled.Length - 1; i++)
        {
            pooled[i].GetComponent<Enemy>().poolMe();
        }

        pooled = GameObject.FindGameObjectsWithTag("fireWave");
        for (int i = 0; i <= pooled.Length - 1; i++)
        {
            pooled[i].GetComponent<fire>().pool();
        }

        pooled = GameObject.FindGameObjectsWithTag("star");
        for (int i = 0; i <= pooled.Length - 1; i++)
        {
            pooled[i].GetComponent<star>().poolIt();
        }

        pooled = GameObject.FindGameObjectsWithTag("halfBodyEnemy");
        for (int i = 0; i <= pooled.Length - 1; i++)
        {
            ObjectPool.instance.PoolObject(pooled[i].gameObject);
        }
        GameObject bonusBatoContainer = GameObject.FindGameObjectWithTag("bonusBato");
        if (bonusBatoContainer)
            bonusBatoContainer.GetComponent<BonusHelpcall>().balikSaPool();

        GameObject bonusMiriamContainer = GameObject.FindGameObjectWithTag("bonusMiriam");
        if (bonusMiriamContainer)
            bonusMiriamContainer.GetComponent<BonusHelpcall>().balikSaPool();


        GameObject bonusCayatanoContainer = GameObject.FindGameObjectWithTag("bonusCayatano");
        if (bonusCayatanoContainer)
            bonusCayatanoContainer.GetComponent<BonusHelpcall>().balikSaPool();

        GameObject bonusWeaponContainer = GameObject.FindGameObjectWithTag("bonusWeapon");
        if (bonusWeaponContainer)
            bonusWeaponContainer.GetComponent<BonusItem>().balikSaPool();

        //delay ito a bit kasi kailangan ng bato script na MA SEND na sa pool yung kalaban to restore yung taposNaAngTutorial
        Invoke("resetEnemyCount", .1f);

        adMob.ShowBannerAds();

        // Promotional screens follow fixed gameOverCount values, with one table for a first-try
        // launch and another for later launches. On later launches rate-us appears at count 2 only
        // if it has not been accepted for this app version.
        if (Manager.instance.isFirstTry == "yes")
        {
            if (gameOverCount == 8)
                Manager.instance.showMananangalAds();
            if (gameOverCount == 5)
                Manager.instance.showBatoAds();
            if (gameOverCount == 2 || gameOverCount == 6)
            {
                Manager.instance.showManokAds();
            }
            if (naShowcaseNaAngSayan3)
                if (gameOverCount == 3)
                {
                    //show new rate us
                    showRateUs();
                }
        }

        if (Manager.instance.isFirstTry == "no")
        {
            if (gameOverCount == 4)
                Manager.instance.showMananangalAds();
            if (gameOverCount == 5)
                Manager.instance.showBatoAds();
            if (gameOverCount == 1 || gameOverCount == 6 || gameOverCount == 8)
            {
                Manager.instance.showManokAds();
            }

            if (PlayerPrefs.GetInt("isRateus_" + Application.version + saveFileName) == 0)
            {
                if (gameOverCount == 2)
                    showRateUs();
            }


        }
    }
    /// <summary>
    /// Also scheduled 0.1 s after startNow, so pooled enemies have had their frame to run their own
    /// return code first.
    /// </summary>
    void resetEnemyCount()
    {
        instance.enemyCount = 0;
        instance.adictOnGame = 0;
    }

    /// <summary>
    /// Saves the arrow-hint flag in SecurePrefs and hides the hint object if one is active;
    /// getSaveArrowTuroUpgrade reads the same key.
    /// </summary>
    public void saveArrowTuroUpgrade()
    {
        SecurePrefs.SetInt(saveFileName + "turoArrow2", 1);

        GameObject arrowLiet2 = GameObject.FindGameObjectWithTag("arrowLiet2");
        if (arrowLiet2)
            arrowLiet2.SetActive(false);

    }
    public int getSaveArrowTuroUpgrade()
    {
        return SecurePrefs.GetInt(saveFileName + "turoArrow2");
    }


    /// <summary>
    /// Moves a transform on x by mainSpeed × groundSpeed × a factor that grows with duterte's x:
    /// factor = x / 5.5 × 1.2 × 0.77 + 1.5. At x 0 the factor is 1.5; at x 5.5 it is 0.924 + 1.5 =
    /// 2.424. The step is applied once per call, with no frame-time scaling.
    /// </summary>
    public void globalMoveX(Transform myTransform, float mainSpeed)
    {
        float tDefaultVal = (((instance.duterte.gameObject.transform.position.x) / 5.5f) * 1.2f) * 0.77f;
        myTransform.position = new Vector2(myTransform.position.x + mainSpeed * instance.groundSpeed * (tDefaultVal + 1.5f), myTransform.position.y);
    }
    public void globalMoveXForWalkTalikodEnemy(Transform myTransform, float mainSpeed)
    {
        float tDefaultVal = (((instance.duterte.gameObject.transform.position.x) / 5.5f) * 1.2f) * 0.77f;

        // While a boss or help call is on, a fixed 0.1 replaces groundSpeed, so these enemies keep
        // their usual pace even though generateBigBoss has cut groundSpeed to 0.00055.
        if (GameVars.instance.BIG_BOSS_IS_ON || GameVars.instance.HELP_CALL_IS_ATTACKING)
        {

            myTransform.position = new Vector2(myTransform.position.x + mainSpeed * 0.1f * (tDefaultVal + 1.5f), myTransform.position.y);
        }
        else

            myTransform.position = new Vector2(myTransform.position.x + mainSpeed * instance.groundSpeed * (tDefaultVal + 1.5f), myTransform.position.y);
    }
    public void DimBackground()
    {

        dimBGSprite.SetActive(true);
    }
    public void hideDimBackground()
    {

        dimBGSprite.SetActive(false);
    }

    void GooglePlusPost()
    {
        Application.OpenURL("https://plus.google.com/000000000000000000000/posts");
    }

    //Facebook share
    public void FacebookPost()
    {

        Debug.Log("FacebookPost");
        //Facebook share
        AppURL = freeAppLink;
        string Description = "Tulungan naten si Duterte puksain ang masasamang loob!";
        string highscoreMonito = "Duterte game! My score is " + GameVars.instance.score + "!";
        string caption = "DuterteTheGame";


        // The link and the text fields are URL-escaped; the picture value is inserted as it is.
        Application.OpenURL("http://facebook.com/dialog/feed?app_id=" + AppID +
                            "&link=" + WWW.EscapeURL(AppURL) +
                            "&picture=" + ImageFB +
                            "&name=" + WWW.EscapeURL(AppName) +
                            "&caption=" + WWW.EscapeURL(Description) +
                            "&description=" + WWW.EscapeURL(highscoreMonito) +
                            "&message=" + WWW.EscapeURL(caption) +
                            "&redirect_uri=" + WWW.EscapeURL(AppURL) + "&display=touch");
    }

    //Twitter share
    public void TwitterPost()
    {
        // score is an int, so Mathf.Round leaves its value unchanged.
        string message = "LOL #DuterteGame! \n My highscore is " + Mathf.Round(score) + "!  you can download it here " + freeAppLink; //copy and paste your twitter post here.
        Application.OpenURL("https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(message));

    }

    public void showCredits()
    {


        creditsScreen.SetActive(true);
        SoundSystem.instance.playRandomDuterteMainMenu();
        adMob.HideBannerAds();
    }

    public void closeCredits()
    {

    }
    /// <summary>
    /// The banner comes back only after at least one game over on a launch that is not the first
    /// try, in line with the banner suppression on a first launch.
    /// </summary>
    public void disableCreditsScreen()
    {
        creditsScreen.SetActive(false);
        if (gameOverCount > 0 && Manager.instance.isFirstTry == "no")
        {
            adMob.ShowBannerAds();
        }

    }

    /// <summary>
    /// The panel starts at y 460 and slides to 0 over 0.72 s. closeShareScreen slides it back over
    /// 0.33 s and deactivates it once that time has passed, so the slide out is seen before it
    /// disappears.
    /// </summary>
    void showShareScreen()
    {


        shareScreen.SetActive(true);
        lorravelTools.setGameObjectY(shareScreen, 460, true);
        lorravelTools.tweenPosition(shareScreen, .72f, creditsScreen.transform.localPosition.x, 0, 0, "circ", true, true, "none");
    }

    void closeShareScreen()
    {
        lorravelTools.tweenPosition(shareScreen, .33f, shareScreen.transform.localPosition.x, 460, 0, "circ", false, true, "none");
        Invoke("disableShareScreen", 0.33f);
    }
    void disableShareScreen()
    {
        shareScreen.SetActive(false);
    }
    /// <summary>
    /// Rebuilds ENEMY_ARRAY with each spawn method name repeated by its weight, then shuffles it,
    /// so a random pick favours heavier weights: (6, 1, 3, 7, 0) gives 17 names, with a killer
    /// attempt 7 times in 17. It does nothing while gameIsPaused, so the previous mix stays in
    /// place until the pause ends.
    /// </summary>
    public void SET_ENEMY_ARRAY(int perThief, int perMatobato, int perAdict, int perKiller, int perMotor)
    {
        if (Manager.instance.gameIsPaused)
        {
            return;
        }
        ENEMY_ARRAY.Clear();
        ENEMY_ARRAY = new List<string>();

        for (int perThiefCount = 0; perThiefCount < perThief; perThiefCount++)
        {
            ENEMY_ARRAY.Add("generateEnemyThief");

        }

        for (int perMatoCount = 0; perMatoCount < perMatobato; perMatoCount++)
        {
            ENEMY_ARRAY.Add("generateMatobato");
        }
        for (int perAdictCount = 0; perAdictCount < perAdict; perAdictCount++)
        {
            ENEMY_ARRAY.Add("generateEnemyAdict");

        }
        for (int perKillerCount = 0; perKillerCount < perKiller; perKillerCount++)
        {
            ENEMY_ARRAY.Add("generateEnemyKillerOneAtATime");

        }
        for (int perMotorCount = 0; perMotorCount < perMotor; perMotorCount++)
        {
            ENEMY_ARRAY.Add("generateEnemyMotorAtATime");
        }


        lorravelTools.RandomizeStringArrayList(ENEMY_ARRAY);

    }



    public void gotoYes()
    {

        Time.timeScale = 1;

    }
    /// <summary>
    /// Closes the menu that showPauseMenu opened and clears both the pause flag and the zero time
    /// scale.
    /// </summary>
    public void gotoNo()
    {
        pauseMenu.SetActive(false);
        Manager.instance.gameIsPaused = false;
        Time.timeScale = 1;

    }
    /// <summary>
    /// Ignored whenever gameIsPaused is already true, which also covers game over and the main
    /// menu.
    /// </summary>
    public void showPauseMenu()
    {
        if (Manager.instance.gameIsPaused == true)
        {
            return;
        }
        pauseMenu.SetActive(true);
        Manager.instance.gameIsPaused = true;
        Time.timeScale = 0;
    }
    public void toggleMute()
    {
        // Manager.isMute is static, so the mute state lasts across runs within the session.
        if (Manager.isMute == true)
        {
            SoundSystem.instance.unMuteAll();
            Manager.isMute = false;
        }
        else
        {
            SoundSystem.instance.muteAll();
            Manager.isMute = true;
        }
    }

    /// <summary>
    /// Starts a run. Without isSkip it first shows the help-call screen; with a TATAY_BADGE of 2 or
    /// more it stops there with a punch sound, otherwise the run starts behind that screen. The
    /// rest clears help-call state, schedules help-call bonuses and the boss, resets Manager,
    /// duterte, ShopManager and this class, and starts the run's timers.
    /// </summary>
    public void startNow(bool isSkip = false)
    {

        if (isSkip == false)
        {
            if (Manager.instance.TATAY_BADGE >= 2)
            {
                Manager.instance.showHelpCallScreen();
                SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch);
                return;
            }
            Manager.instance.showHelpCallScreen();
        }

        katataposLngNgHelpCall = false;
        CancelInvoke("generateBatoBonus");
        CancelInvoke("generateMiriamBonus");
        CancelInvoke("generateCayatanoBonus");
        //Help do not come if this is not true

        ronaldBato.instance.batoIsAttacking = false;

        Manager.instance.uiBato.SetActive(false);
        Manager.instance.uiMiriam.SetActive(false);
        Manager.instance.uiCayatano.SetActive(false);

        Manager.instance.buttonBatoDelarosa.SetActive(false);
        Manager.instance.buttonMiriamJutsu.SetActive(false);
        Manager.instance.buttonCayatano.SetActive(false);

        Manager.instance.wholeButtonCayatano.SetActive(true);
        Manager.instance.wholeButtonMiriam.SetActive(true);
        Manager.instance.wholeButtonBato.SetActive(true);
        Manager.instance.dragonBallStats.uiMeter.SetActive(false);

        // Bonus timers depend on which help calls SecurePrefs records as used: a used pair gets
        // two repeating timers and hides the third button, a single one gets one faster timer, and
        // with none used after the tutorial all three buttons are hidden.
        if (SecurePrefs.GetInt("batoUsed" + instance.saveFileName) == 1 && SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 1)
        {
            InvokeRepeating("generateBatoBonus", lorravelTools.randomInt(55, 72), 233);
            InvokeRepeating("generateMiriamBonus", lorravelTools.randomInt(20, 33), 200);

            Manager.instance.uiBato.SetActive(true);
            Manager.instance.uiMiriam.SetActive(true);

            Manager.instance.wholeButtonCayatano.SetActive(false);
        }
        if (SecurePrefs.GetInt("batoUsed" + instance.saveFileName) == 1 && SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 1)
        {
            InvokeRepeating("generateBatoBonus", lorravelTools.randomInt(55, 72), 233);
            InvokeRepeating("generateCayatanoBonus", lorravelTools.randomInt(7, 11), 184);
            Manager.instance.uiBato.SetActive(true);
            Manager.instance.uiCayatano.SetActive(true);

            lorravelTools.setGameUiAnchorX(Manager.instance.wholeButtonCayatano, 318.83f);

            Manager.instance.wholeButtonMiriam.SetActive(false);
        }
        if (SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 1 && SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 1)
        {
            InvokeRepeating("generateCayatanoBonus", lorravelTools.randomInt(7, 11), 178);
            InvokeRepeating("generateMiriamBonus", lorravelTools.randomInt(55, 60), 222);

            Manager.instance.uiMiriam.SetActive(true);
            Manager.instance.uiCayatano.SetActive(true);

            lorravelTools.setGameUiAnchorX(Manager.instance.wholeButtonCayatano, 183.86f);

            Manager.instance.wholeButtonBato.SetActive(false);
        }

        if (SecurePrefs.GetInt("batoUsed" + instance.saveFileName) == 1 && SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 0 && SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 0)
        {
            InvokeRepeating("generateBatoBonus", lorravelTools.randomInt(25, 40), 165);
            Manager.instance.uiBato.SetActive(true);

            Manager.instance.wholeButtonCayatano.SetActive(false);
        }

        if (SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 1 && SecurePrefs.GetInt("batoUsed" + instance.saveFileName) == 0 && SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 0)
        {
            InvokeRepeating("generateMiriamBonus", lorravelTools.randomInt(22, 33), 140);
            Manager.instance.uiMiriam.SetActive(true);

            Manager.instance.wholeButtonCayatano.SetActive(false);
        }

        if (SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 1 && SecurePrefs.GetInt("batoUsed" + instance.saveFileName) == 0 && SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 0)
        {
            InvokeRepeating("generateCayatanoBonus", lorravelTools.randomInt(7, 11), 170);
            Manager.instance.uiCayatano.SetActive(true);

            lorravelTools.setGameObjectX(Manager.instance.wholeButtonCayatano, 319.7f, true);

            Manager.instance.wholeButtonMiriam.SetActive(false);

            lorravelTools.setGameUiAnchorX(Manager.instance.wholeButtonCayatano, 318.83f);
        }

        if (SecurePrefs.GetInt("miriamUsed" + instance.saveFileName) == 0 && SecurePrefs.GetInt("batoUsed" + instance.saveFileName) == 0 && SecurePrefs.GetInt("cayatanoUsed" + instance.saveFileName) == 0 && PlayerPrefs.GetInt("tutotialFinish" + GameVars.instance.saveFileName) == 1)
        {
            Manager.instance.wholeButtonCayatano.SetActive(false);
            Manager.instance.wholeButtonMiriam.SetActive(false);
            Manager.instance.wholeButtonBato.SetActive(false);
        }

        GameBadgeCnt = 0;
        CancelInvoke("generateBigBoss");
        // Boss timing: 40 s while the tutorial is unfinished, 90–100 s after any game over this
        // session, and 50–60 s otherwise.
        if (Manager.instance.taposNaAngTutorial == 0)
            Invoke("generateBigBoss", 40);
        else if (gameOverCount >= 1)
            Invoke("generateBigBoss", lorravelTools.randomInt(90, 100));
        else
            Invoke("generateBigBoss", lorravelTools.randomInt(50, 60));

        //reset
        flagBestScore.instance.reset();
        duterte.reset();
        Manager.instance.reset();
        // The pause flag must be cleared before reset() below, because SET_ENEMY_ARRAY returns
        // early while paused and the opening enemy mix would not be built.
        Manager.instance.gameIsPaused = false;
        mainMenuScreen.SetActive(false);
        duterte.gameObject.SetActive(true);
        notOnMainMenu = true;
        reset();
        deactivateMainMenuObjects();
        lorravelTools.disableEnableColliders2D(true, background);
        SoundSystem.instance.reset();
        canDuterteVoice = true;
        if (!kakabiliLngNiBato)
            SoundSystem.instance.playRandomDuterteSound(false);
        //motorcycle stuff
        CancelInvoke("generateMotorCycle");
        CancelInvoke("generateEnemies");
        CancelInvoke("addMeters");
        CancelInvoke("genStar");
        // Repeating run timers: a star every 20 s from 7 s, an enemy batch every 3.3 s from 1 s,
        // and one meter per second from 1 s. Each is cancelled first so a second start does not
        // run two copies.
        InvokeRepeating("genStar", 7.0f, 20f);
        InvokeRepeating("generateEnemies", 1f, 3.3f);
        InvokeRepeating("addMeters", 1f, 1f);
        Invoke("generateEnemyKiller", lorravelTools.randomDecimal(30, 40)); //applied para di sabay sa black ninja gen , 30 below nagsasalubong sila , killer at firstboss na sasabog
        //mga unang gen natin ng motorsiklo, para to nagagalit si padre de familia

        if (GameVars.gameOverCount == 0)
        {
            // The first motorcycle comes at 33–40 s on the first run of a first-try launch and at
            // 175–180 s on a first run otherwise. It comes early again on the third run of a first
            // try; later runs get one at 175–185 s only half the time.
            if (Manager.instance.isFirstTry == "yes")
            {
                Invoke("generateMotorCycle", lorravelTools.randomInt(33, 40));
            }
            else
            {
                Invoke("generateMotorCycle", lorravelTools.randomInt(175, 180));
            }
        }
        else if (GameVars.gameOverCount == 2 && Manager.instance.isFirstTry == "yes")
            Invoke("generateMotorCycle", lorravelTools.randomInt(33, 40));
        else
        {
            if (lorravelTools.randomInt(1, 2) == 1)
            {
                Invoke("generateMotorCycle", lorravelTools.randomInt(175, 185));
            }
        }

        ShopManager.instance.reset();
        gameStatGameObject.SetActive(true);

        controlsGameObject.SetActive(true);


        Invoke("resetEnemyCount", 0.1f);
        clearBulletMenu();
        generate3DragonBall(false);
        Manager.instance.fog.SetActive(true);

        snowParticleGmObj.SetActive(false);
        // Snow appears in half of the runs once the lifetime boss best is at least 2.
        if (overAllBigBossBest >= 2)
            if (lorravelTools.randomInt(1, 2) == 1)
                snowParticleGmObj.SetActive(true);

        adMob.HideBannerAds();


        print("START_NOW!!!");

    }
    /// <summary>
    /// Schedules seven dragon-ball spawns, only if gun 27 is owned. With baseDelay = 30, for example,
    /// the first three land at about 42–44, 45–47 and 48–85 s.
    /// </summary>
    public void generate3DragonBall(bool isSecond)
    {
        if (ShopManager.instance.guns[27].isUnlocked == false)
            return;

        int baseDelay = 0;

        if (isSecond)
        {
            if (SUPER_SAYANG3_IS_UNLOCK)
                baseDelay = lorravelTools.randomInt(185, 197);
            else
                baseDelay = lorravelTools.randomInt(185, 195);
        }
        else
        {
            if (SUPER_SAYANG3_IS_UNLOCK)
                baseDelay = lorravelTools.randomInt(25, 43);
            else
                baseDelay = lorravelTools.randomInt(20, 45);
        }

        // From the second game over on, one time in three, the last dragon ball's window gets 7
        // more seconds (10 while SUPER_SAYANG3_IS_UNLOCK is false).
        int rnd = 0;
        if (gameOverCount >= 2)
            if (lorravelTools.randomInt(1, 3) == 1)
            {
                if (SUPER_SAYANG3_IS_UNLOCK)
                    rnd = 7;
                else
                    rnd = 10;
            }

        int delay1 = lorravelTools.randomInt(12, 14) + baseDelay;
        int delay2 = lorravelTools.randomInt(15, 17) + baseDelay;
        int delay3 = lorravelTools.randomInt(18, 55) + baseDelay;
        int delay4 = lorravelTools.randomInt(70, 77) + baseDelay;
        int delay5 = lorravelTools.randomInt(86, 93) + baseDelay;
        int delay6 = lorravelTools.randomInt(97, 105) + baseDelay;
        int delay7 = lorravelTools.randomInt(115, 150 + rnd) + baseDelay;

        // When the run is still at 10 m or less, any of these cases packs all seven spawns into
        // the first 10 s: a 1-in-5 chance after three game overs with SUPER_SAYANG3_IS_UNLOCK, a
        // 1-in-3 chance on the first run, a lastBuy of 27 or 28 while
        // nakalitawNaNg3BesesAngLastBuy is 0, or kakabiliLngNgSayan3.
        if ((gameOverCount >= 3 && lorravelTools.randomInt(1, 5) == 1 && GameVars.instance.SUPER_SAYANG3_IS_UNLOCK && meters <= 10) ||
            (gameOverCount == 0 && lorravelTools.randomInt(1, 3) == 1 && meters <= 10) ||
            (ShopManager.instance.lastBuy == 27 && meters <= 10 && ShopManager.instance.nakalitawNaNg3BesesAngLastBuy == 0) ||
           (ShopManager.instance.lastBuy == 28 && meters <= 10 && ShopManager.instance.nakalitawNaNg3BesesAngLastBuy == 0) || kakabiliLngNgSayan3 && meters <= 10)
        {
            delay1 = 1;
            delay2 = 3;
            delay3 = 5;
            delay4 = 6;
            delay5 = 8;
            delay6 = 9;
            delay7 = 10;
        }

        Invoke("generateDragonBull", delay1);
        Invoke("generateDragonBull", delay2);
        Invoke("generateDragonBull", delay3);
        Invoke("generateDragonBull", delay4);
        Invoke("generateDragonBull", delay5);
        Invoke("generateDragonBull", delay6);
        Invoke("generateDragonBull", delay7);
    }
    /// <summary>
    /// Each call spawns one pooled dragon ball at (9.81, -1.52); callGameOver pools any that are
    /// left, and reset and callGameOver cancel pending calls.
    /// </summary>
    public void generateDragonBull()
    {

        ObjectPool.instance.GetObjectForType("dragonbull", true, new Vector2(9.81f, -1.52f), 1, false, false, "none");
    }
    /// <summary>
    /// Each bonus generator skips its tick while that help call's button is already active, so a
    /// held bonus is not offered again; the Cayatano one also skips while CAYATANO_IS_ON.
    /// </summary>
    public void generateMiriamBonus()
    {
        if (Manager.instance.buttonMiriamJutsu.activeSelf)
        {
            return;
        }
        Manager.instance.bonusMiriam.SetActive(true);
    }

    public void generateCayatanoBonus()
    {
        if (Manager.instance.buttonCayatano.activeSelf || Manager.instance.CAYATANO_IS_ON)
        {
            return;
        }
        Manager.instance.bonusCayatano.SetActive(true);

    }

    public void generateBatoBonus()
    {
        if (Manager.instance.buttonBatoDelarosa.activeSelf)
        {
            return;
        }
        Manager.instance.bonusBato.SetActive(true);
    }




    public void showShopScreen()
    {

        ShopManager.instance.showShopScreen();
    }



    /// <summary>
    /// Returns every active menuBullet-tagged object to its pool when a run starts.
    /// </summary>
    void clearBulletMenu()
    {
        GameObject[] menuBullets = GameObject.FindGameObjectsWithTag("menuBullet");
        foreach (GameObject go in menuBullets)
        {
            if (go)
            {
                go.GetComponent<bulletCap>().balikSaPool();
            }
        }
    }

    public void addSpeedDifficulty()
    {
        if (Manager.instance.gameIsPaused)
        {
            return;
        }
    }
    /// <summary>
    /// These static helpers only change the pause flag and pause or resume iTween; Time.timeScale
    /// and Invoke timers keep running.
    /// </summary>
    public static void unPauseGame()
    {
        Manager.instance.gameIsPaused = false;
        iTween.Resume();
    }

    public static void pauseGame()
    {
        Manager.instance.gameIsPaused = true;
        iTween.Pause();
    }

    public void showRateUs()
    {
        rateUsScreen.SetActive(true);
    }

    public void closeRateUs()
    {
        rateUsScreen.SetActive(false);
        SoundSystem.instance.playEdiMaligayaAko();
    }

    /// <summary>
    /// Opens the store page for the current platform and stores the rate-us flag under the app
    /// version, so restartGame asks again after the version changes.
    /// </summary>
    public void gotoAppSite()
    {

        if (Manager.instance.isAndroid)
            Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.dutertegame");
        else
            Application.OpenURL("itms://us/app/duterte-fighting-crime/idYOUR_APP_STORE_ID?ls=1&mt=8");

        PlayerPrefs.SetInt("isRateus_" + Application.version + saveFileName, 1);
        SoundSystem.instance.playEdiMaligayaAko();
        rateUsScreen.SetActive(false);
    }

    public void showPlusBadgeNotify()
    {
        ShopManager.instance.showplusBadge();
    }

    public void showNotEnoughBadgeNotify()
    {
        ShopManager.instance.showWarning();
    }

    /// <summary>
    /// Shows the flash overlay, runs two fadeAlpha steps on it and deactivates it after 1 s.
    /// </summary>
    public void whiteFlashNow()
    {
        whiteFlash.SetActive(true);
        lorravelTools.fadeAlpha(whiteFlash, 0f, 1f, 0f);
        lorravelTools.fadeAlpha(whiteFlash, 1f, 0f, .12f);
        Invoke("disableWhiteFlash", 1f);

    }
    void disableWhiteFlash()
    {
        whiteFlash.SetActive(false);
    }
}
