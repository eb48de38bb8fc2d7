using System;
using UnityEngine;

/// <summary>The shop: weapons and items bought with badges.</summary>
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
	}

	public GunItem[] guns;
	public int lastBuy;
	public int nakalitawNaNg3BesesAngLastBuy;

	public void showShopScreen() { }
	public void updateTatayBadgeTextOnShop() { }
	public void showWarning() { }
	public void showplusBadge() { }
	public void checkNotify() { }
	public void checkIfHasNEWonShop() { }
	public void checkIf3TimesNaLumitawAngLastBuy() { }
	public void reset() { }
}
