// Stand-in for the EzAds ad service: no ad can be shown here.
using System;

public static class EzAds
{
	/// <summary>
	/// While true a rewarded video counts as watched; a run may turn it off.
	/// </summary>
	public static bool rewardedVideoReady = true;

	public static void ShowRewardedVideo(Action<int> onRewarded, Action onCanceled)
	{
		if (EzAds.rewardedVideoReady)
		{
			onRewarded(1);
		}
		else
		{
			onCanceled();
		}
	}
}
