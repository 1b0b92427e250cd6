/*
 * Offers a revive in return for a rewarded video. Revive shows the loading panel, hides the
 * countdown and starts the ad. A reward closes this panel and revives the player. A cancelled
 * video cancels the panel instead, which ends the game.
 */
using UnityEngine;

public class RevivePanel : Panel
{
	public void Revive()
	{
		this.OnClick("Revive");

		Panel.Open("LoadingPanel");

		var countdown = this.transform.Find("InnerPanel/Countdown");
		countdown.gameObject.SetActive(false);

		EzAnalytics.LogEvent("Revive", "Goto");

		EzAds.ShowRewardedVideo(OnVideoRewarded, OnVideoCanceled);
	}

	private void OnVideoRewarded(int amount)
	{
		this.Close();
		Debug.Log("video rewarded for revive");

		EzAnalytics.LogEvent("Revive", "Succeeded");

		GameController.GetInstance().Revive();
	}

	private void OnVideoCanceled()
	{
		this.Cancel();
		Debug.Log("video canceled for revive");

		EzAnalytics.LogEvent("Revive", "Failed");
	}

	protected override void OnCancel()
	{
		base.OnCancel();

		GameManager.instance.GameOver();
	}

	protected override void OnClose()
	{
		// Both the reward and the cancel path reach this close, so the loading panel is removed
		// either way.
		base.OnClose();

		Panel.Close("LoadingPanel");
	}
}
