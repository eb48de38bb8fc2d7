using UnityEngine;

/// <summary>The bonus weapon pickup (Manager.bonusWeapon).</summary>
public class BonusItem : MonoBehaviour
{
	public void balikSaPool()
	{
	}
}
