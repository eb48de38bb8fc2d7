using UnityEngine;
using UnityEngine.UI;

/// <summary>The hero.</summary>
public class Duterte : MonoBehaviour
{
	public Animator mySpriteAnimation;
	public Image sayanMeter;
	public bool isDead;
	public bool is_charging_superSayan;
	public bool isHavingKameHameWave;
	public bool canShootHandgun;
	public bool shootingHandgunOrigIsOnTheFirstFrame;

	public void reset() { }
	public void equipedHandGun() { }
	public void genAnotherBonusWeapon() { }
	public void cancelGenBonusWeapon() { }
	public void gotoAnimationDead() { }
	public void playWalkAnimation() { }
	public void playStandingIdleAnim() { }
	public void playShootFrame1Animation() { }
	public void playWindSliceAnimation() { }
	public void STOP_CHARGE_SUPER_SAYAN() { }
	public void StopSuperSayanChargeForCleaning() { }
	public void StopRapidWave() { }
}
