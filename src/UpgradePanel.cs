/*
 * Upgrade prompt with a remote title and body. When the upgrade is forced, the panel stays open
 * after Upgrade, and Later quits the app after cancelling.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradePanel : Panel
{
	protected override void OnStart()
	{
		base.OnStart();

		var title = transform.Find("InnerPanel/Title").GetComponent<Text>();
		title.text = EzRemoteConfig.upgradeTitle;

		var body = transform.Find("InnerPanel/Body").GetComponent<Text>();
		body.text = EzRemoteConfig.upgradeBody;
	}

	public void Upgrade()
	{
		this.OnClick("Upgrade");

		GameManager.instance.GotoUpgrade();

		if (!EzRemoteConfig.upgradeForce)
		{
			this.Close();
		}
	}

	public void Later()
	{
		// Cancel runs first, so the "Cancel" click is reported and the panel closes before any
		// quit.
		this.Cancel();

		if (EzRemoteConfig.upgradeForce)
		{
			Application.Quit();
		}
	}
}
