using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hero. A tap fires: the weapon animator plays the current weapon's state, and that state's
/// clip events call GunSounds for the shot. Equipping a weapon copies its shop item into GameVars.
/// The seventh dragon ball charges the super form, in which taps slice and the meter drains.
/// </summary>
public class Duterte : MonoBehaviour
{
	public Animator mySpriteAnimation;
	public Image sayanMeter;
	public Vector2 standingPoint = new Vector2(-5.5f, -1.45f);

	public bool isDead;
	public bool is_charging_superSayan;
	public bool isHavingKameHameWave;
	public bool canShootHandgun = true;
	public bool shootingHandgunOrigIsOnTheFirstFrame;

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
			shoot();
	}

	/// <summary>A tap, unless paused, dead, charging or on the main menu.</summary>
	public void shoot()
	{
		GameVars vars = GameVars.instance;
		if(Manager.instance.gameIsPaused || isDead || is_charging_superSayan || !vars.notOnMainMenu)
			return;
		if(vars.isHandgun && !canShootHandgun)
			return;
		if(vars.IS_SUPER_SAYAN_3 && (vars.BIG_BOSS_IS_ON || vars.HELP_CALL_IS_ATTACKING))
		{
			CancelInvoke("genRapidWave");
			InvokeRepeating("genRapidWave", 0f, 0.15f);
		}
		vars.weaponAnimator.gameObject.SetActive(true);
		vars.weaponAnimator.Play(vars.weaponAnimatorName, -1, 0f);
		mySpriteAnimation.Play(vars.duterteFireAnimationName, -1, 0f);
	}

	/// <summary>Alive and back on his spot, with no weapon, so Manager.Update equips the main handgun.</summary>
	public void reset()
	{
		GameVars vars = GameVars.instance;
		isDead = false;
		is_charging_superSayan = false;
		isHavingKameHameWave = false;
		canShootHandgun = true;
		CancelInvoke();
		lorravelTools.setGameObjectXY(gameObject, standingPoint.x, standingPoint.y, false);
		vars.isInfiniteMagazine = false;
		vars.isUsingMainHandgun = false;
		vars.magazine = 0;
		vars.weaponAnimator.gameObject.SetActive(false);
		vars.sayan3SliceCollider.SetActive(false);
		mySpriteAnimation.Play("walk");
	}

	/// <summary>The main handgun: guns[0], with an infinite magazine.</summary>
	public void equipedHandGun()
	{
		equipWeapon(0);
	}

	/// <summary>Copies the shop item into GameVars: flags, damage, magazine, sound, state, bomb.</summary>
	public void equipWeapon(int kind)
	{
		ShopManager.GunItem gun = ShopManager.instance.guns[kind];
		GameVars vars = GameVars.instance;
		vars.weaponKind = kind;
		vars.weaponDamage = gun.damage;
		vars.magazine = gun.magazine;
		vars.isUsingMainHandgun = kind == 0;
		vars.isInfiniteMagazine = gun.isInfiniteMagazine;
		vars.isHandgun = gun.isHandgun;
		vars.isAutomaticRifle = gun.isAutomaticRifle;
		vars.isShotgunShell = gun.isShotgunShell;
		vars.isOneShoot = gun.isOneShoot;
		vars.isSniper = gun.isSniper;
		vars.isBazooka = gun.isBazooka;
		vars.isIceGun = gun.isIceGun;
		vars.isWeaponBomb = gun.isWeaponBomb;
		vars.isFireWeapon = gun.isFireWeapon;
		vars.weaponSounds = gun.weaponSound;
		vars.weaponAnimatorName = gun.animatorState;
		vars.bombPrefab = gun.bombPrefab;
		vars.uiWeaponCounter = gun.uiWeaponCounter;
		vars.duterteFireAnimationName = gun.isHandgun ? "fireHandgun" : gun.isWeaponBomb ? "throwBomb" : "fireRifle";
		vars.duterteWalkAnimationName = gun.isHandgun ? "walkHandgun" : "walk";
		canShootHandgun = true;
		showWeaponCounter(gun.uiWeaponCounter);
		playWalkAnimation();
	}

	/// <summary>The HUD icon of the weapon's rounds.</summary>
	void showWeaponCounter(string counter)
	{
		Manager.UIWaeponCounter ui = Manager.instance.uiweaponCounter;
		GameObject[] icons = { ui.littleBullet, ui.rifleBullet, ui.shotgunBullet, ui.bazookaRocket, ui.grenade, ui.iceBomb, ui.fireBomb };
		foreach(GameObject icon in icons)
			icon.SetActive(icon.name == counter);
	}

	public void genAnotherBonusWeapon()
	{
		if(isDead || is_charging_superSayan || GameVars.instance.IS_SUPER_SAYAN)
			return;
		GameVars.instance.genAnotherBonusWeapon();
	}

	public void cancelGenBonusWeapon()
	{
		CancelInvoke("genAnotherBonusWeapon");
	}

	/// <summary>Dead; the game is over after a short wait.</summary>
	public void gotoAnimationDead()
	{
		if(isDead)
			return;
		isDead = true;
		StopRapidWave();
		mySpriteAnimation.Play("dead", -1, 0f);
		GameVars.instance.weaponAnimator.gameObject.SetActive(false);
		Invoke("callGameOver", 1.5f);
	}

	void callGameOver()
	{
		GameVars.instance.callGameOver();
	}

	public void playWalkAnimation()
	{
		if(isDead)
			return;
		mySpriteAnimation.Play(GameVars.instance.duterteWalkAnimationName ?? "walk");
	}

	public void playStandingIdleAnim()
	{
		if(isDead)
			return;
		mySpriteAnimation.Play("idle");
	}

	public void playShootFrame1Animation()
	{
		mySpriteAnimation.Play(GameVars.instance.duterteFireAnimationName, -1, 0f);
	}

	/// <summary>The slice: its collider is on for a moment.</summary>
	public void playWindSliceAnimation()
	{
		mySpriteAnimation.Play("windSlice", -1, 0f);
		CancelInvoke("sliceColliderOff");
		Invoke("sliceColliderOff", 0.1f);
	}

	void sliceColliderOff()
	{
		GameVars.instance.sayan3SliceCollider.SetActive(false);
	}

	/// <summary>The seventh dragon ball: the charge, then the super form.</summary>
	public void chargeSuperSayan()
	{
		is_charging_superSayan = true;
		// The shot's clip is cut off here, before it lets the handgun shoot again.
		GameVars.instance.weaponAnimator.gameObject.SetActive(false);
		canShootHandgun = true;
		playStandingIdleAnim();
		Invoke("STOP_CHARGE_SUPER_SAYAN", 3f);
	}

	/// <summary>Ends the charge at once, into the super form.</summary>
	public void STOP_CHARGE_SUPER_SAYAN()
	{
		CancelInvoke("STOP_CHARGE_SUPER_SAYAN");
		if(!is_charging_superSayan)
			return;
		GameVars vars = GameVars.instance;
		is_charging_superSayan = false;
		vars.IS_SUPER_SAYAN = true;
		vars.IS_SUPER_SAYAN_3 = vars.SUPER_SAYANG3_IS_UNLOCK;
		vars.dragonballCount = 0;
		vars.weaponAnimatorName = "sayanSlice";
		Manager.instance.turnOnSuperSayan();
		CancelInvoke("drainMeter");
		InvokeRepeating("drainMeter", 0.1f, 0.1f);
		vars.getBackToWalkDuterte();
	}

	void drainMeter()
	{
		sayanMeter.fillAmount -= 0.01f;
		if(sayanMeter.fillAmount <= 0)
			endSuperSayan();
	}

	/// <summary>The form ends: the handgun, the meter hidden, the second round of dragon balls.</summary>
	void endSuperSayan()
	{
		StopSuperSayanChargeForCleaning();
		equipedHandGun();
		GameVars.instance.generate3DragonBall(true);
		Invoke("genAnotherBonusWeapon", 10f);
	}

	/// <summary>Ends the charge and the form without the form's rewards.</summary>
	public void StopSuperSayanChargeForCleaning()
	{
		CancelInvoke("STOP_CHARGE_SUPER_SAYAN");
		CancelInvoke("drainMeter");
		StopRapidWave();
		is_charging_superSayan = false;
		GameVars.instance.IS_SUPER_SAYAN = false;
		GameVars.instance.IS_SUPER_SAYAN_3 = false;
		Manager.instance.dragonBallStats.uiMeter.SetActive(false);
	}

	void genRapidWave()
	{
		ObjectPool.instance.GetObjectForType("rapidWave", true, Vector2.zero, 1, true);
	}

	public void StopRapidWave()
	{
		CancelInvoke("genRapidWave");
	}
}
