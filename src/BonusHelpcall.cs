using UnityEngine;

/// <summary>A helper pickup (bonusMiriam, bonusBato, bonusCayatano).</summary>
public class BonusHelpcall : MonoBehaviour
{
	public void balikSaPool()
	{
	}
}
