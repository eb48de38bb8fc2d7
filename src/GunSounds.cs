/*
 * Weapon firing effects and player state toggles, all reached through shared singletons (GameVars,
 * ObjectPool, SoundSystem, Manager). FIRE_WEAPON_GUN picks a weapon path from GameVars flags.
 * Bazooka is checked first, then ice gun, then the default gun. The default gun plays its sound,
 * ejects a casing, spawns hit effects at weaponPointGen and spends ammo. The other public methods
 * change GameVars.instance.duterte or the weapon animator's object, or spawn projectiles, and each
 * spending path ends in minusMagazine.
 */
using UnityEngine;

public class GunSounds : MonoBehaviour
{

	public GameObject gunSpark;
	public Animator gunSparkAnimator;
	public bool canShootHandgun;

	// Use this for initialization
	void Start ()	{	
	}

	public void FIRE_WEAPON_GUN(){

		// Nothing fires while paused, and no ammo is spent.
		if( Manager.instance.gameIsPaused == true) return;

		// Bazooka takes precedence, so if isBazooka and isIceGun are both true, only a rocket is
		// fired.
		if( GameVars.instance.isBazooka == true ){
			SHOOT_BAZOOKA();
			return;
		}
		if( GameVars.instance.isIceGun == true ){
			SHOOT_ICE_GUN();
			return;
		}

			SoundSystem.instance.playAudioClip(GameVars.instance.weaponSounds, 1, false);
			genBulletCup();
			genBulletHit(GameVars.instance.weaponPointGen);
			minusMagazine();
	}
	
	/// <summary>
	/// Turns on the slice collider before starting the wind slice animation on the player.
	/// </summary>
	public void TURN_ON_SLICE_COLLDER(){
		GameVars.instance.sayan3SliceCollider.SetActive(true);
		GameVars.instance.duterte.playWindSliceAnimation();
	}

	/// <summary>
	/// Returns in every case, so it has no effect beyond the null check on weaponAnimator.
	/// </summary>
	public void playHandgun(){
		if( !GameVars.instance.weaponAnimator) return;
	}

	public void forAutoShotgun(){
		// Restarts the weapon animation from time 0 only when the one-shot and automatic rifle
		// flags are both true.
		if(GameVars.instance.isOneShoot == true && GameVars.instance.isAutomaticRifle == true){
			GameVars.instance.weaponAnimator.Play( GameVars.instance.weaponAnimatorName, -1, 0f);
			GameVars.instance.duterte.playShootFrame1Animation();
		}
	}

	public void THROW_BOMB(){
		// The bomb is fetched from the pool by its prefab's name, so the pool key must match
		// bombPrefab.name.
		ObjectPool.instance.GetObjectForType(GameVars.instance.bombPrefab.name ,true, new Vector2(GameVars.instance.weaponPointGen.transform.position.x, GameVars.instance.weaponPointGen.transform.position.y), 1, false, false, "none");
		minusMagazine();
	}

	public void SHOOT_ICE_GUN(){
		ObjectPool.instance.GetObjectForType("iceBullet",true, new Vector2(GameVars.instance.weaponPointGen.transform.position.x, GameVars.instance.weaponPointGen.transform.position.y), 1, false, false, "none");
		SoundSystem.instance.playAudioClip(GameVars.instance.weaponSounds, 1, false);
		minusMagazine();
	}

	public void SHOOT_BAZOOKA(){
		ObjectPool.instance.GetObjectForType("rocket",true, new Vector2(GameVars.instance.weaponPointGen.transform.position.x, GameVars.instance.weaponPointGen.transform.position.y), 1, false, false, "none");
		SoundSystem.instance.playAudioClip(GameVars.instance.weaponSounds, 1, false);
		lorravelTools.setGameObjectXY(gunSpark, GameVars.instance.weaponPointGen.transform.position.x, GameVars.instance.weaponPointGen.transform.position.y, false );
		// Moves the shared gunSpark to the muzzle and replays its animation from the start, so
		// rapid shots restart the flash.
		gunSparkAnimator.Play("gunSpark", -1, 0f);
		minusMagazine();
	}

	/// <summary>
	/// Needs a weaponAnimator, since it hides that animator's object after switching the player
	/// back to walking.
	/// </summary>
	public void backToWalk(){
		if( !GameVars.instance.weaponAnimator) return;
		GameVars.instance.duterte.playWalkAnimation();
		GameVars.instance.weaponAnimator.gameObject.SetActive(false);
	}

	public void handGunCanShootSetFalse(){
		GameVars.instance.duterte.canShootHandgun = false;
	}

	public void handGunCanShootSetTrue(){
		GameVars.instance.duterte.canShootHandgun = true;
	}

	public void backToWalkHandgun(){
		if( !GameVars.instance.weaponAnimator) return;

		// Same result as backToWalk but hides the weapon object before starting the walk
		// animation.
		GameVars.instance.weaponAnimator.gameObject.SetActive(false);
		GameVars.instance.duterte.playWalkAnimation();
	}

	public void setWalkTrue(){
	}

	public void minusMagazine(){
		// Super mode and infinite magazine both leave ammo unchanged. Otherwise each call removes
		// exactly one round.
		if( GameVars.instance.IS_SUPER_SAYAN == true ) return;
		
		if( !GameVars.instance.isInfiniteMagazine ){
			GameVars.instance.magazine--;
		}
	}

	public void genBulletCup(){
		string bulletKind;

		if( GameVars.instance.isShotgunShell == true ){
			bulletKind = "shotgunShell";
		}else{
			bulletKind = "bullet";
		}

		// The tagged casing spawn point is looked up by tag on every call, and a shell or a bullet
		// casing is spawned there depending on isShotgunShell.
		GameObject pinPoint = GameObject.FindGameObjectWithTag("bulletPinPoint");
		ObjectPool.instance.GetObjectForType(bulletKind,true, new Vector2(pinPoint.transform.position.x, pinPoint.transform.position.y), 1, false, false, "none");
	}

	public void genBulletCupUzi(){
		GameObject pinPoint = GameObject.FindGameObjectWithTag("bulletPinPointUzi");
		ObjectPool.instance.GetObjectForType("bullet",true, new Vector2(pinPoint.transform.position.x, pinPoint.transform.position.y), 1, false, false, "none");
	}

	public void genBulletHit(GameObject pinPoint){
		// Shotgun is checked before sniper. A shotgun hit spawns three separate hit effects at the
		// same point, while sniper and default spawn one each.
		if( GameVars.instance.isShotgunShell == true ){
			ObjectPool.instance.GetObjectForType("bulletHitShotgun1",true, new Vector2(pinPoint.transform.position.x, pinPoint.transform.position.y), 1, false, false, "none");
			ObjectPool.instance.GetObjectForType("bulletHitShotgun2",true, new Vector2(pinPoint.transform.position.x, pinPoint.transform.position.y), 1, false, false, "none");
			ObjectPool.instance.GetObjectForType("bulletHitShotgun3",true, new Vector2(pinPoint.transform.position.x, pinPoint.transform.position.y), 1, false, false, "none");
		}else if( GameVars.instance.isSniper == true ){
			ObjectPool.instance.GetObjectForType("bulletHit2",true, new Vector2(pinPoint.transform.position.x, pinPoint.transform.position.y), 1, false, false, "none");
		}else{
			ObjectPool.instance.GetObjectForType("bulletHit",true, new Vector2(pinPoint.transform.position.x, pinPoint.transform.position.y), 1, false, false, "none");
		}
		
		lorravelTools.setGameObjectXY(gunSpark, pinPoint.transform.position.x, pinPoint.transform.position.y, false );
		gunSparkAnimator.Play("gunSpark", -1, 0f);
	}

	public void setTrueShootHandGOrigIs1stFrame(){
		// The first-frame flag is changed only while the main handgun is in use. For other
		// weapons, both setters do nothing.
		if( GameVars.instance.isUsingMainHandgun == true ){
			GameVars.instance.duterte.shootingHandgunOrigIsOnTheFirstFrame = true;
		}
	}

	public void setFalseShootHandGOrigIs1stFrame(){
		if( GameVars.instance.isUsingMainHandgun == true ){
			GameVars.instance.duterte.shootingHandgunOrigIsOnTheFirstFrame = false;
		}
	}

	void Update ()
	{
	
	}
}
