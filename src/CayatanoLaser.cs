using UnityEngine;

/// <summary>The laser helper.</summary>
public class CayatanoLaser : MonoBehaviour
{
	public static CayatanoLaser instance;

	public void balikNaCayatano()
	{
	}
}
