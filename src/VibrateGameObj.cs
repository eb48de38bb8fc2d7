using UnityEngine;

/// <summary>Shakes its object.</summary>
public class VibrateGameObj : MonoBehaviour
{
	public static VibrateGameObj instance;

	public void VibrateForASecond(float seconds)
	{
	}
}
