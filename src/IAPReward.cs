/*
 * Delivers the rewards for badge purchases. Each purchase handler adds its badge amount, shows a
 * short animated message, hides the wait screen, turns ads off for good, and refreshes the shop's
 * badge text and notification state. The wait screen can also be shown or hidden directly. The
 * message hides itself 1.5 seconds after the last call to showRewardNotification.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPReward : MonoBehaviour {

	public GameObject plsWaitScreen;
	public GameObject rewardNotifyContainer;
	public Text rewardMsgText;

	/// <summary>
	/// All four handlers follow the same order. A buy of any size also calls setToRemoveAds.
	/// </summary>
	public void Success_buy_badge_750(){
		Manager.instance.addBadge(750);
		showRewardNotification("+750 BADGE!");
		plsWaitScreen.SetActive(false);
		setToRemoveAds();
		ShopManager.instance.updateTatayBadgeTextOnShop();
		ShopManager.instance.checkNotify();
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1, false);

	}
	public void Success_buy_badge_3000(){
		Manager.instance.addBadge(3000);
		showRewardNotification("+3,000 BADGE!");
		plsWaitScreen.SetActive(false);
		setToRemoveAds();
		ShopManager.instance.updateTatayBadgeTextOnShop();
		ShopManager.instance.checkNotify();
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1, false);
	}
	public void Success_buy_badge_15000(){
		Manager.instance.addBadge(15000);
		showRewardNotification("+15,000 BADGE!");
		plsWaitScreen.SetActive(false);
		setToRemoveAds();
		ShopManager.instance.updateTatayBadgeTextOnShop();
		ShopManager.instance.checkNotify();
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1, false);
	}

	public void Success_buy_badge_50000(){
		Manager.instance.addBadge(50000);
		showRewardNotification("+50,000 BADGE!");
		plsWaitScreen.SetActive(false);
		setToRemoveAds();
		ShopManager.instance.updateTatayBadgeTextOnShop();
		ShopManager.instance.checkNotify();
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop, 1, false);
	}





	public void showRewardNotification(string theText){
		// Turning the container off and on again restarts its animation even if a message is still
		// showing.
		rewardNotifyContainer.SetActive(false);
		rewardNotifyContainer.SetActive(true);
		rewardNotifyContainer.GetComponent<Animator>().speed = 0.77f;
		rewardNotifyContainer.GetComponent<Animator>().Play("plusBadgeAnim", -1, 0f);
		
		rewardMsgText.text = theText;
		
		// The pending hide is cancelled first, so a second reward within 1.5 seconds gets the full
		// display time.
		CancelInvoke("invisibleRewrd");
		Invoke("invisibleRewrd", 1.500f);
	}

	public void HideWaitScreen(){ plsWaitScreen.SetActive(false); }
	public void ShowWaitScreen(){ plsWaitScreen.SetActive(true); }

	void invisibleRewrd(){
		rewardNotifyContainer.SetActive(false);
	}

	public void setToRemoveAds(){
		// Stored as 1 in PlayerPrefs so the no-ads state persists, and the live flag is cleared
		// for the current session.
		PlayerPrefs.SetInt("SAVE_DATA_NO_ADS", 1);
		Manager.instance.GAME_HAS_ADS = false;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
