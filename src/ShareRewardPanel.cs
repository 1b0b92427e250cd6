/*
 * Share-for-reward popup whose title, body and button text come from remote config. Share logs the
 * click, closes the panel, then calls GameManager.ShareReward.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareRewardPanel : Panel
{
	protected override void OnStart()
	{
		base.OnStart();

		// Each Find path must exist in the prefab for the chained GetComponent call to work.
		this.transform.Find("InnerPanel/Title").GetComponent<Text>().text = EzRemoteConfig.shareRewardTitle;
		this.transform.Find("InnerPanel/Body").GetComponent<Text>().text = EzRemoteConfig.shareRewardBody;
		this.transform.Find("InnerPanel/Share/Text").GetComponent<Text>().text = EzRemoteConfig.shareRewardButton;
	}

	public void Share()
	{
		this.OnClick("Share");

		this.Close();

		GameManager.instance.ShareReward();
	}
}
