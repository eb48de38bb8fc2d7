using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>Video ads and the rewarded video.</summary>
public class UnityAds : MonoBehaviour
{
	public static UnityAds instance;

	public void showUnityAds()
	{
	}

	public bool rewardAdIsReady()
	{
		return false;
	}
}
