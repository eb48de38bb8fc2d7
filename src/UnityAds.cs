using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>Video ads, and the rewarded video that gives badges when it is watched to the end.</summary>
public class UnityAds : MonoBehaviour
{
	public static UnityAds instance;

	void Awake()
	{
		instance = this;
	}

	public void showUnityAds()
	{
		if(Advertisement.IsReady())
			Advertisement.Show();
	}

	public bool rewardAdIsReady()
	{
		return Advertisement.IsReady("rewardedVideo");
	}

	/// <summary>The help-call screen's video button.</summary>
	public void showRewardedVideo()
	{
		if(!rewardAdIsReady())
			return;
		ShowOptions options = new ShowOptions();
		options.resultCallback = handleShowResult;
		Advertisement.Show("rewardedVideo", options);
	}

	void handleShowResult(ShowResult result)
	{
		if(result == ShowResult.Finished)
			Manager.instance.watchAdsReward();
	}
}
