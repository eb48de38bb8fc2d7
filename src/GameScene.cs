/*
 * The game's object graph is built in code by a constructor that calls one builder per area in a
 * fixed order. Each builder creates objects, adds components through Add, which records them for
 * the final fill, and writes the cross-references into fields. Pool prefabs are collected by
 * prefab() into two index-matched lists, which are handed to the ObjectPool at the end of
 * buildPool. The shop's gun list is built after the pool because it looks up the grenade prefab.
 * Only then are the blank fields of every recorded component filled, so fields that builders have
 * already set are left as they are.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GAF.Core;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Builds what the scene file holds: the objects with their components and data, wired to each
/// other. GameVars comes first and Manager second, since their Awake reads each other in that
/// order. Every field that is left blank gets a fresh object named after the field, a child of the
/// component's object, so that only what is shared or carries data is named here.
/// </summary>
public class GameScene
{
	/// <summary>
	/// Same point as Duterte's default standingPoint. Helpers, enemies and the boss are placed
	/// relative to these.
	/// </summary>
	public const float HERO_X = -5.5f;
	public const float GROUND_Y = -1.45f;

	public GameVars gameVars;
	public Manager manager;
	public Duterte duterte;
	public GunSounds gunSounds;
	public ShopManager shop;
	public SoundSystem sound;
	public ObjectPool pool;
	public MainMenu mainMenu;
	public Enemy boss;
	public Camera mainCamera;

	// Objects shown at launch; every other blank GameObject field starts hidden.
	static readonly HashSet<string> shownAtLaunch = new HashSet<string> { "loadingScreen", "mainMenuGameObject", "mainMenuScreen", "badgeUi" };

	/// <summary>
	/// Every component made through Add, in creation order. The fill runs over it only at the end,
	/// so references set by later builders (shop.guns, manager.bigBoss) are not replaced by fresh
	/// objects.
	/// </summary>
	readonly List<Component> toFill = new List<Component>();
	/// <summary>
	/// Index-matched with amounts: prefabs[i] is buffered amounts[i] times by the pool.
	/// </summary>
	readonly List<GameObject> prefabs = new List<GameObject>();
	readonly List<int> amounts = new List<int>();

	public GameScene()
	{
		gameVars = Add<GameVars>(new GameObject("GameVars"));
		manager = Add<Manager>(new GameObject("Manager"));
		manager.saveNameData = Manager.SaveNameList.RELEASE_SAVE;
		manager.isAndroid = true;
		manager.hasGameplayStar = true;
		// The game starts paused, so Duterte.shoot and BonusItem.FixedUpdate do nothing until it
		// is unpaused.
		manager.gameIsPaused = true;

		GameObject cameraObj = new GameObject("Main Camera") { tag = "MainCamera" };
		mainCamera = cameraObj.AddComponent<Camera>();
		Add<VibrateGameObj>(cameraObj);

		buildHero();
		buildBoss();
		buildWorld();
		buildMenu();
		shop = Add<ShopManager>(new GameObject("ShopManager"));
		sound = Add<SoundSystem>(new GameObject("SoundSystem"));
		buildHelpers();
		buildPickups();
		buildServices();
		buildPool();
		// Guns must run after buildPool: it finds the "grenade" prefab in prefabs, and before that
		// guns[2].bombPrefab would stay null.
		shop.guns = Guns();

		foreach (Component c in toFill)
			fillBlanks(c, c, c.gameObject);
	}

	/// <summary>
	/// Components added with a plain AddComponent, such as Camera, Animator, ObjectPool and the ad
	/// script, are not recorded, so their fields are never filled.
	/// </summary>
	T Add<T>(GameObject obj) where T : Component, new()
	{
		T c = obj.AddComponent<T>();
		toFill.Add(c);
		return c;
	}

	/// <summary>
	/// The position is local to the parent, because SetParent keeps local values. The active flag
	/// is applied last.
	/// </summary>
	static GameObject child(GameObject parent, string name, float x = 0, float y = 0, bool active = true)
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent.transform, false);
		obj.transform.localPosition = new Vector3(x, y, 0);
		obj.SetActive(active);
		return obj;
	}

	static Animator spriteAnimator(GameObject parent, string name, string defaultState = null)
	{
		GameObject obj = child(parent, name);
		obj.AddComponent<SpriteRenderer>();
		Animator animator = obj.AddComponent<Animator>();
		animator.defaultState = defaultState;
		return animator;
	}

	static BoxCollider2D box(GameObject obj, float width, float height, bool isTrigger)
	{
		BoxCollider2D col = obj.AddComponent<BoxCollider2D>();
		col.size = new Vector2(width, height);
		col.isTrigger = isTrigger;
		return col;
	}

	static Rigidbody2D body(GameObject obj, float gravityScale)
	{
		Rigidbody2D rb = obj.AddComponent<Rigidbody2D>();
		rb.gravityScale = gravityScale;
		return rb;
	}

	void buildHero()
	{
		GameObject hero = new GameObject("Duterte");
		// The hero starts far below the view and hidden. Duterte.reset later moves him to
		// standingPoint.
		hero.transform.position = new Vector3(HERO_X, -100f, 0);
		box(hero, 1f, 2.5f, true);
		duterte = Add<Duterte>(hero);
		duterte.mySpriteAnimation = spriteAnimator(hero, "duterteSprite", "walk");
		gameVars.duterte = duterte;

		// Hidden until Duterte.shoot shows it and plays the weapon's state.
		GameObject weapon = child(hero, "weapon", 0.6f, 0.3f, false);
		gameVars.weaponAnimator = weapon.AddComponent<Animator>();
		// GunSounds shares the weapon Animator's object, so that animator's clip events are
		// delivered to it.
		gunSounds = Add<GunSounds>(weapon);
		// The spark is a top-level object and is not recorded, so its fields are not filled.
		GameObject spark = new GameObject("gunSpark");
		gunSounds.gunSpark = spark;
		gunSounds.gunSparkAnimator = spark.AddComponent<Animator>();

		gameVars.weaponPointGen = child(hero, "weaponPointGen", 1.2f, 0.4f);
		gameVars.weaponPointCap = child(hero, "weaponPointCap", 0.5f, 0.4f);
		child(hero, "bulletPinPoint", 0.5f, 0.4f).tag = "bulletPinPoint";
		child(hero, "bulletPinPointUzi", 0.7f, 0.4f).tag = "bulletPinPointUzi";
		child(hero, "rapidWavePoint", 1.2f, 0.6f).tag = "rapidWavePoint";
		// This is the super form's slice hit area. Duterte turns it off 0.1 s after each slice.
		GameObject slice = child(hero, "sayan3SliceCollider", 1.5f, 0, false);
		slice.tag = "sliceCollider";
		box(slice, 3f, 3f, true);
		gameVars.sayan3SliceCollider = slice;
		registerWeaponStates(gameVars.weaponAnimator);
		hero.SetActive(false);
	}

	/// <summary>
	/// The clip events of the weapon's states: when, after the state starts, each one calls
	/// GunSounds (the shot, the throw, the casing, the walk back).
	/// </summary>
	static void registerWeaponStates(Animator weapon)
	{
		// Handgun timeline: the shot is blocked at 0 s and allowed again at 0.15 s. A tap at 0.1 s
		// is therefore ignored by Duterte.shoot (isHandgun and !canShootHandgun), and a tap at 0.2
		// s restarts the state.
		weapon.AddClipEvent("handgun", 0f, "handGunCanShootSetFalse");
		weapon.AddClipEvent("handgun", 0f, "setTrueShootHandGOrigIs1stFrame");
		weapon.AddClipEvent("handgun", 0.04f, "FIRE_WEAPON_GUN");
		weapon.AddClipEvent("handgun", 0.1f, "setFalseShootHandGOrigIs1stFrame");
		weapon.AddClipEvent("handgun", 0.15f, "handGunCanShootSetTrue");
		weapon.AddClipEvent("handgun", 0.3f, "backToWalkHandgun");
		// Single-shot weapons fire once at 0.05 s and go back to walking at 0.3 s.
		foreach (string state in new[] { "handgun2", "revolver", "sniper", "bazooka", "iceGun", "shotgun" })
		{
			weapon.AddClipEvent(state, 0.05f, "FIRE_WEAPON_GUN");
			weapon.AddClipEvent(state, 0.3f, "backToWalk");
		}
		foreach (string state in new[] { "uzi", "rifle" })
		{
			// Burst weapons fire three times, at 0.05, 0.12 and 0.19 s.
			for (int i = 0; i < 3; i++)
			{
				weapon.AddClipEvent(state, 0.05f + i * 0.07f, "FIRE_WEAPON_GUN");
			}
			weapon.AddClipEvent(state, 0.3f, "backToWalk");
		}
		weapon.AddClipEvent("uzi", 0.06f, "genBulletCupUzi");
		weapon.AddClipEvent("autoShotgun", 0.05f, "FIRE_WEAPON_GUN");
		weapon.AddClipEvent("autoShotgun", 0.25f, "forAutoShotgun");
		weapon.AddClipEvent("autoShotgun", 0.3f, "backToWalk");
		weapon.AddClipEvent("throwBomb", 0.1f, "THROW_BOMB");
		weapon.AddClipEvent("throwBomb", 0.35f, "backToWalk");
		// This is the state Duterte switches to when the super form begins.
		weapon.AddClipEvent("sayanSlice", 0.05f, "TURN_ON_SLICE_COLLDER");
		weapon.AddClipEvent("sayanSlice", 0.3f, "backToWalk");
	}

	void buildBoss()
	{
		GameObject obj = new GameObject("bigBoss") { tag = "enemy" };
		// The boss waits off the right edge with 125 life. It moves at a tenth of the slowest
		// enemy's speed, and origSpeed keeps the starting value.
		obj.transform.position = new Vector3(12f, GROUND_Y, 0);
		box(obj, 2f, 3f, false);
		boss = Add<Enemy>(obj);
		boss.isBoss = true;
		boss.isGafAnimation = true;
		boss.noHeadShot = true;
		boss.life = 125;
		boss.speed = boss.origSpeed = -0.005f;
		manager.bigBoss = obj;
		obj.SetActive(false);
	}

	void buildWorld()
	{
		GameObject ground = new GameObject("BACKGROUNDS");
		// The ground's solid 60-unit box sits under the ground line, for the thrown bombs and
		// halves to land on.
		ground.transform.position = new Vector3(0, -3f, 0);
		box(ground, 60f, 1f, false);
		gameVars.background = ground;
		new GameObject("rapidWaveDirectionPoint") { tag = "rapidWaveDirectionPoint" }.transform.position = new Vector3(9f, 0, 0);

		gameVars.ENEMY_ARRAY = new List<string>();
		// Nine stat texts, children of GameVars, which Show joins when the stat screen is up.
		gameVars.txtStats = new Text[9];
		for (int i = 0; i < 9; i++)
			gameVars.txtStats[i] = child(gameVars.gameObject, "txtStats" + i).AddComponent<Text>();

		GameObject meter = child(manager.gameObject, "uiMeter", 0, 0, false);
		duterte.sayanMeter = child(meter, "sayanMeter").AddComponent<Image>();
		// The meter and all seven ball icons start hidden.
		manager.dragonBallStats = new Manager.DragonBallStat { uiMeter = meter, balls = new GameObject[7] };
		for (int i = 0; i < 7; i++)
			manager.dragonBallStats.balls[i] = child(manager.gameObject, "ball" + (i + 1), 0, 0, false);
	}

	void buildMenu()
	{
		mainMenu = Add<MainMenu>(new GameObject("MainMenu"));
		mainMenu.myCamera = mainCamera;
		mainMenu.pointBullet = child(mainMenu.gameObject, "pointBullet", -3f, 0f);
		mainMenu.mainMenuDuterte = child(mainMenu.gameObject, "duterteMainMenu", -4f, -1f);
		// The same object is shared by MainMenu and GameVars.
		gameVars.duterteMainMenu = mainMenu.mainMenuDuterte;
	}

	void buildHelpers()
	{
		manager.wholeButtonCayatano = child(manager.gameObject, "wholeButtonCayatano", 0, 0, false);
		manager.wholeButtonCayatano.AddComponent<RectTransform>();
		GameObject screen = new GameObject("helpCallScreen");
		// Hidden at launch; Show reports "help call" while it is up.
		Add<helpCallScreen>(screen);
		manager.helpCallScreenGmObj = screen;
		screen.SetActive(false);

		MiriamFireball miriam = Add<MiriamFireball>(new GameObject("MiriamFireball"));
		// Miriam stands one unit ahead of the hero and Bato two.
		miriam.transform.position = new Vector3(HERO_X + 1f, GROUND_Y, 0);
		miriam.miriam = spriteAnimator(child(miriam.gameObject, "miriamBody", 0, 0, false), "miriam");

		ronaldBato bato = Add<ronaldBato>(new GameObject("ronaldBato"));
		bato.transform.position = new Vector3(HERO_X + 2f, GROUND_Y, 0);
		bato.miriamFireBall = miriam;
		bato.armSprite = spriteAnimator(bato.gameObject, "batoArm", "batoFire");
		bato.armSprite.transform.localPosition = new Vector3(0.5f, 0.4f, 0);
		bato.armSprite.gameObject.AddComponent<batoArm>();
		bato.armSprite.AddClipEvent("batoFire", 0.25f, "FIRE_BATO_GUN", true);
		bato.bodySprite = spriteAnimator(bato.gameObject, "batoBody");
		bato.armSprite.gameObject.SetActive(false);
		bato.bodySprite.gameObject.SetActive(false);
		bato.grenadePnt = child(bato.gameObject, "grenadePnt", 0.5f, 0);

		CayatanoLaser cayatano = Add<CayatanoLaser>(new GameObject("CayatanoLaser"));
		cayatano.transform.position = new Vector3(HERO_X, GROUND_Y, 0);
		// The laser's centre is 8 units ahead of x = -5.5, at x = 2.5, and its 14-unit box spans x
		// -4.5 to 9.5.
		GameObject laser = child(cayatano.gameObject, "laser", 8f, 0.4f, false);
		laser.tag = "laser";
		box(laser, 14f, 1.5f, true);
		cayatano.laser = laser;
		Add<tutorial1st>(new GameObject("tutorial1st"));
		Add<flagBestScore>(new GameObject("flagBestScore"));
	}

	void buildPickups()
	{
		GameObject weapon = new GameObject("bonusWeapon") { tag = "bonusWeapon" };
		box(weapon, 1f, 1f, true);
		Add<BonusItem>(weapon);
		weapon.SetActive(false);
		manager.bonusWeapon = weapon;
		manager.bonusMiriam = helpPickup("bonusMiriam");
		manager.bonusBato = helpPickup("bonusBato");
		manager.bonusCayatano = helpPickup("bonusCayatano");
	}

	GameObject helpPickup(string name)
	{
		// The tag equals the name, and BonusHelpcall.take switches on that tag to pick the helper
		// button.
		GameObject obj = new GameObject(name) { tag = name };
		box(obj, 1f, 1f, true);
		Add<BonusHelpcall>(obj);
		obj.SetActive(false);
		return obj;
	}

	void buildServices()
	{
		gameVars.adMob = new GameObject("adMob").AddComponent<GoogleMobileAdsDemoScript>();
		Add<UnityAds>(new GameObject("UnityAds"));

		IAPReward reward = Add<IAPReward>(new GameObject("IAPReward"));
		GameObject notice = child(reward.gameObject, "rewardNotifyContainer", 0, 0, false);
		notice.AddComponent<Animator>();
		reward.rewardNotifyContainer = notice;
		// Each pack's purchase calls its matching reward, and any failure only hides the wait
		// screen.
		badgePack("buyBadge750", reward.Success_buy_badge_750, reward);
		badgePack("buyBadge3000", reward.Success_buy_badge_3000, reward);
		badgePack("buyBadge15000", reward.Success_buy_badge_15000, reward);
		badgePack("buyBadge50000", reward.Success_buy_badge_50000, reward);
	}

	static void badgePack(string name, UnityEngine.Events.UnityAction onPaid, IAPReward reward)
	{
		IAPButton button = new GameObject(name).AddComponent<IAPButton>();
		// The product id is the lower-cased name, so "buyBadge750" gives "buybadge750".
		button.productId = name.ToLower();
		button.onPurchaseComplete.AddListener(onPaid);
		button.onPurchaseFailed.AddListener(reward.HideWaitScreen);
	}

	GameObject prefab(string name, int amount, string tag = "Untagged")
	{
		GameObject obj = new GameObject(name) { tag = tag };
		// Created inactive, with its buffer count stored at the same index as the prefab.
		obj.SetActive(false);
		prefabs.Add(obj);
		amounts.Add(amount);
		return obj;
	}

	/// <summary>An effect that goes back to the pool when its clip would end.</summary>
	GameObject effect(string name, int amount, float seconds, string tag = "Untagged")
	{
		GameObject obj = prefab(name, amount, tag);
		obj.AddComponent<effectTimer>().seconds = seconds;
		return obj;
	}

	/// <summary>A bomb that is thrown: it falls and lands on the ground or an enemy.</summary>
	GameObject thrown(string name)
	{
		// Three of each, falling at twice normal gravity onto a solid box.
		GameObject obj = prefab(name, 3);
		body(obj, 2f);
		box(obj, 0.4f, 0.4f, false);
		return obj;
	}

	Enemy enemy(string name, int amount, float life, float speed)
	{
		GameObject obj = prefab(name, amount, "enemy");
		// Enemies start at x = 14, behind the boss's x = 12.
		obj.transform.position = new Vector3(14f, GROUND_Y, 0);
		box(obj, 1f, 2.5f, false);
		Enemy e = Add<Enemy>(obj);
		e.life = life;
		e.speed = e.origSpeed = speed;
		e.kindOfEnemy = name;
		e.headPnt = child(obj, "headPnt", 0, 1f);
		e.sliceCutUpPnt = child(obj, "sliceCutUpPnt", 0, 0.6f);
		e.sliceCutDownPnt = child(obj, "sliceCutDownPnt", 0, -0.6f);
		return e;
	}

	void buildPool()
	{
		// The arguments are buffer count, life and speed. For example, ten thieves with 3 life
		// each.
		enemy("enemyThief", 10, 3, -0.0493f);
		enemy("enemyAdict", 8, 2, -0.0459f).isAdictEnemy = true;
		enemy("enemyKiller", 5, 5, -0.05355f);
		enemy("enemyMato", 8, 3, -0.045f);
		Enemy motor = enemy("enemyMotor", 4, 6, -0.09f);
		motor.isMotorCycle = true;
		motor.noHeadShot = true;
		motor.mySpriteAnimation = spriteAnimator(child(motor.gameObject, "motorBody"), "motorSprite");

		// Index-matched: kinds[i] loses heads[i].
		string[] kinds = { "enemyThief", "enemyAdict", "enemyKiller", "enemyMato" };
		string[] heads = { "head_thief", "head_drug", "head_killer", "head_mato" };
		// One shared upper-half prefab holds a sprite child for each kind. Each kind gets its own
		// lower half (four, 3.3 s) and head (four, 1 s).
		GameObject sliceUp = prefab("enemySliceUp", 6, "halfBodyEnemy");
		body(sliceUp, 1f);
		halfBodyPhysics upper = Add<halfBodyPhysics>(sliceUp);
		upper.sprites = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			upper.sprites[i] = child(sliceUp, kinds[i]);
			GameObject lower = effect(kinds[i] + "SliceDown", 4, 3.3f, "halfBodyEnemy");
			body(lower, 1f);
			Add<halfBodyPhysics>(lower).sprites = new GameObject[0];
			effect(heads[i], 4, 1f);
		}

		foreach (string name in new[] { "bulletHit", "bulletHit2", "bulletHitShotgun1", "bulletHitShotgun2", "bulletHitShotgun3", "bulletHitBato" })
		{
			GameObject obj = prefab(name, 10);
			box(obj, 0.3f, 0.1f, true);
			bulletHit shot = Add<bulletHit>(obj);
			// Shotgun2 drifts up 0.03 per step and shotgun3 down 0.03. The others fly straight.
			shot.speedY = name == "bulletHitShotgun2" ? 0.03f : name == "bulletHitShotgun3" ? -0.03f : 0f;
			shot.isBatoBullet = name == "bulletHitBato";
		}
		foreach (string name in new[] { "bullet", "shotgunShell" })
		{
			body(prefab(name, 10), 1f).gameObject.AddComponent<bulletCap>();
		}
		body(prefab("bulletCapMenu", 15, "menuBullet"), 1f).gameObject.AddComponent<bulletCap>();

		Add<Grenade>(thrown("grenade"));
		Add<Grenade>(thrown("grenade2")).fromBato = true;
		Add<iceBomb>(thrown("iceBullet"));
		GameObject iceWaveObj = prefab("iceWave", 2);
		box(iceWaveObj, 6f, 3f, true);
		Add<iceWave>(iceWaveObj);
		iceWaveObj.AddComponent<Animator>().defaultState = "iceWave";
		// The ice wave returns itself to the pool 1 s into its state.
		iceWaveObj.GetComponent<Animator>().AddClipEvent("iceWave", 1f, "balikSaPool");
		GameObject rocketObj = prefab("rocket", 3);
		// Gravity 0, so the rocket flies level.
		body(rocketObj, 0f);
		box(rocketObj, 0.8f, 0.3f, false);
		Add<rocket>(rocketObj);
		GameObject wave = prefab("rapidWave", 12, "rapidWave");
		box(wave, 1f, 1f, true);
		Add<rapidWave>(wave);

		box(effect("explotion", 4, 0.5f), 3f, 3f, true);
		effect("explotion2", 4, 0.6f);
		effect("smoke", 30, 0.5f);
		effect("smokeWhite", 30, 0.5f);
		GameObject fireBall = effect("fireBall", 1, 2.5f, "fireBall");
		box(fireBall, 2f, 2f, true);
		// The fireball flies right at 8 units per second without falling.
		body(fireBall, 0f).velocity = new Vector2(8f, 0);

		foreach (string name in new[] { "star", "bossStar" })
		{
			// Five plain stars and thirty boss stars, all tagged "star".
			GameObject obj = prefab(name, name == "star" ? 5 : 30, "star");
			box(obj, 0.8f, 0.8f, true);
			Add<star>(obj);
			obj.AddComponent<moveDependsOnBg>();
		}
		GameObject ball = prefab("dragonbull", 7, "dragonbull");
		box(ball, 0.8f, 0.8f, true);
		Add<dragonball>(ball);
		ball.AddComponent<moveDependsOnBg>();

		// Created last, after every prefab has been collected, with the lists copied into arrays.
		pool = new GameObject("ObjectPool").AddComponent<ObjectPool>();
		pool.objectPrefabs = prefabs.ToArray();
		pool.amountToBuffer = amounts.ToArray();
	}

	/// <summary>
	/// The shop's items. 0 is the main handgun, 2 the bomb whose damage explosions use, 27 the
	/// dragon balls and 28 the third super form; the first few are owned on a new save.
	/// </summary>
	ShopManager.GunItem[] Guns()
	{
		List<ShopManager.GunItem> guns = new List<ShopManager.GunItem>();
		void gun(string name, int price, bool owned, int magazine, float damage, string state, string kind = "")
		{
			// The first matching keyword picks the HUD counter, so "shell one auto" gives
			// shotgunBullet because "shell" is checked before "auto".
			string counter = kind.Contains("shell") ? "shotgunBullet" : kind.Contains("auto") ? "rifleBullet" : kind.Contains("bazooka") ? "bazookaRocket"
				: kind.Contains("bomb") ? "grenade" : kind.Contains("ice") ? "iceBomb" : "littleBullet";
			guns.Add(new ShopManager.GunItem
			{
				name = name, price = price, isUnlocked = owned, magazine = magazine, damage = damage, animatorState = state,
				isInfiniteMagazine = kind.Contains("infinite"), isHandgun = kind.Contains("handgun"),
				isAutomaticRifle = kind.Contains("auto"), isShotgunShell = kind.Contains("shell"),
				isOneShoot = kind.Contains("one"), isSniper = kind.Contains("sniper"), isBazooka = kind.Contains("bazooka"),
				isIceGun = kind.Contains("ice"), isWeaponBomb = kind.Contains("bomb"),
				weaponSound = new AudioClip(name + "Sound"), uiWeaponCounter = counter
			});
		}
		// Indices run handgun 0 to autoShotgun 9, then seventeen rifles at 10 to 26, dragonBalls
		// 27 and superSayan3 28.
		gun("handgun", 0, true, 0, 1, "handgun", "infinite handgun");
		gun("uzi", 0, true, 40, 1, "uzi", "auto");
		gun("grenade", 0, true, 5, 10, "throwBomb", "bomb");
		gun("shotgun", 0, true, 8, 2, "shotgun", "shell one");
		gun("revolver", 0, true, 12, 2, "revolver");
		gun("sniper", 80, false, 6, 8, "sniper", "sniper one");
		gun("bazooka", 150, false, 4, 0, "bazooka", "bazooka");
		gun("iceGun", 200, false, 6, 3, "iceGun", "ice");
		gun("deagle", 60, false, 14, 3, "handgun2", "handgun");
		gun("autoShotgun", 300, false, 10, 2, "autoShotgun", "shell one auto");
		string[] more = { "m16", "ak47", "famas", "scar", "galil", "aug", "mp5", "p90", "thompson", "m60", "minigun", "g36", "tavor", "kriss", "vector", "m4", "m249" };
		for (int i = 0; i < more.Length; i++)
		{
			// Price 100 + 40i, magazine 30 + 5i, damage 1 + i/4 by integer division. So m16 (i =
			// 0) costs 100 with 30 rounds and 1 damage, and m249 (i = 16) costs 740 with 110
			// rounds and 5 damage.
			gun(more[i], 100 + i * 40, false, 30 + i * 5, 1 + i / 4, "rifle", "auto");
		}
		// A null state makes BonusItem.take skip these two, so they are never given as a bonus
		// weapon.
		gun("dragonBalls", 500, false, 0, 0, null);
		gun("superSayan3", 1500, false, 0, 0, null);
		guns[2].bombPrefab = prefabs.Find(p => p.name == "grenade");
		return guns.ToArray();
	}

	/// <summary>Gives each blank field a fresh object named after it, under the component's object.</summary>
	void fillBlanks(object target, Component owner, GameObject parent)
	{
		// Only public instance fields are considered.
		foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type t = f.FieldType;
			object value = f.GetValue(target);
			// A serializable nested class is recursed into even when already set, so its own blank
			// fields are filled too.
			bool nested = t.IsClass && t.IsNested && t.GetCustomAttribute<SerializableAttribute>() != null && !typeof(UnityEngine.Object).IsAssignableFrom(t);
			if (value != null && !nested)
				continue;
			// Starts active only if its name is in shownAtLaunch.
			if (t == typeof(GameObject))
				f.SetValue(target, child(parent, f.Name, 0, 0, shownAtLaunch.Contains(f.Name)));
			else if (t == typeof(AudioClip))
				f.SetValue(target, new AudioClip(f.Name));
			else if (t == typeof(AudioClip[]))
				f.SetValue(target, new[] { new AudioClip(f.Name + "1"), new AudioClip(f.Name + "2"), new AudioClip(f.Name + "3") });
			else if (t == typeof(Animator))
				f.SetValue(target, spriteAnimator(parent, f.Name));
			else if (t == typeof(Text) || t == typeof(Image) || t == typeof(SpriteRenderer) || t == typeof(GAFMovieClip))
				f.SetValue(target, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(child(parent, f.Name), null));
			else if (nested)
			{
				// An existing instance is kept, otherwise a new one is made. Its objects become
				// children of the same owner object.
				object inner = value ?? Activator.CreateInstance(t);
				f.SetValue(target, inner);
				fillBlanks(inner, owner, parent);
			}
		}
	}
}
