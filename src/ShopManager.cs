using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop: weapons and items bought with badges. guns[0] is the main handgun, guns[2] the bomb
/// whose damage explosions use, guns[27] the dragon balls and guns[28] the third super form.
/// Unlocks are kept in SecurePrefs for each save slot.
/// </summary>
public class ShopManager : MonoBehaviour
{
	public static ShopManager instance;

	[Serializable]public class GunItem
	{
		public string name;
		public int magazine;
		public float damage;
		public bool isUnlocked;
		public int price;
		public bool isInfiniteMagazine, isHandgun, isAutomaticRifle, isShotgunShell, isOneShoot;
		public bool isSniper, isBazooka, isIceGun, isWeaponBomb, isFireWeapon;
		public AudioClip weaponSound;
		public string animatorState;
		public GameObject bombPrefab;
		public string uiWeaponCounter;
	}

	public GunItem[] guns;
	public int lastBuy;
	// 0 until the last buy has been through 3 game overs, then 1.
	public int nakalitawNaNg3BesesAngLastBuy;
	int gameOversSinceLastBuy;

	public GameObject shopScreen;
	public GameObject warningNotify;
	public GameObject plusBadgeNotify;
	public GameObject newMark;
	public Text tatayBadgeText;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		for(int i = 0; i < guns.Length; i++)
		{
			if(SecurePrefs.GetInt(GameVars.instance.saveFileName + "gunUnlocked" + i) == 1)
				guns[i].isUnlocked = true;
		}
		checkNotify();
	}

	public void showShopScreen()
	{
		shopScreen.SetActive(true);
		updateTatayBadgeTextOnShop();
		checkNotify();
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_punch);
		GameVars.instance.adMob.HideBannerAds();
	}

	public void closeShopScreen()
	{
		shopScreen.SetActive(false);
		GameVars.instance.adMob.ShowBannerAds();
	}

	public void updateTatayBadgeTextOnShop()
	{
		tatayBadgeText.text = "" + Manager.instance.TATAY_BADGE;
	}

	/// <summary>Not enough badges.</summary>
	public void showWarning()
	{
		warningNotify.SetActive(true);
		CancelInvoke("hideNotices");
		Invoke("hideNotices", 1.5f);
	}

	public void showplusBadge()
	{
		plusBadgeNotify.SetActive(true);
		CancelInvoke("hideNotices");
		Invoke("hideNotices", 1.5f);
	}

	void hideNotices()
	{
		warningNotify.SetActive(false);
		plusBadgeNotify.SetActive(false);
	}

	/// <summary>The "new" mark shows while a locked item is affordable.</summary>
	public void checkNotify()
	{
		bool affordable = false;
		foreach(GunItem gun in guns)
		{
			if(!gun.isUnlocked && gun.price <= Manager.instance.TATAY_BADGE)
				affordable = true;
		}
		newMark.SetActive(affordable);
	}

	public void checkIfHasNEWonShop()
	{
		checkNotify();
	}

	/// <summary>Called at each game over; after the third since the last buy the flag turns on.</summary>
	public void checkIf3TimesNaLumitawAngLastBuy()
	{
		gameOversSinceLastBuy++;
		if(gameOversSinceLastBuy >= 3)
			nakalitawNaNg3BesesAngLastBuy = 1;
	}

	/// <summary>Buys item index: the price in badges, then the unlock for this save slot.</summary>
	public void buyItem(int index)
	{
		GunItem item = guns[index];
		if(item.isUnlocked)
			return;
		if(Manager.instance.TATAY_BADGE < item.price)
		{
			showWarning();
			return;
		}
		Manager.instance.TATAY_BADGE -= item.price;
		GameVars.instance.saved_tatayBadge();
		item.isUnlocked = true;
		SecurePrefs.SetInt(GameVars.instance.saveFileName + "gunUnlocked" + index, 1);
		lastBuy = index;
		gameOversSinceLastBuy = 0;
		nakalitawNaNg3BesesAngLastBuy = 0;
		if(index == 28)
		{
			PlayerPrefs.SetInt(GameVars.instance.saveFileName + "sayan_3_is_unlock", 1);
			GameVars.instance.SUPER_SAYANG3_IS_UNLOCK = true;
			GameVars.instance.kakabiliLngNgSayan3 = true;
		}
		updateTatayBadgeTextOnShop();
		checkNotify();
		SoundSystem.instance.playAudioClip(SoundSystem.instance.sound_buyShop);
	}

	public void reset()
	{
		shopScreen.SetActive(false);
		hideNotices();
	}
}
