/*
 * Rating prompt with a remotely configured title. The Later button is hidden when rating is
 * forced, and any close opens the game-over screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class RatePanel : Panel
{
	protected override void OnStart()
	{
		base.OnStart();

		var title = this.transform.Find("InnerPanel/Title").GetComponent<Text>();
		title.text = EzRemoteConfig.rateTitle;

		var later = this.transform.Find("InnerPanel/Buttons/Later");
		later.gameObject.SetActive(!EzRemoteConfig.rateForce);
	}

	protected override void OnClose()
	{
		base.OnClose();

		// This also runs after Rate and after a cancel, since both end in Close.
		GameManager.instance.OpenGameOver();
	}

	public void Rate()
	{
		this.OnClick("Rate");

		GameManager.instance.GotoRate();

		this.Close();
	}
}
