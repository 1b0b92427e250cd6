/*
 * Referral-share popup filled on start from remote config text and GameManager's share URL. It
 * also shows the total and today counts in InputFields. Share logs the click, closes the panel and
 * starts GameManager.ShareVirus. CopyURL puts the URL on the clipboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareVirusPanel : Panel
{
	protected override void OnStart()
	{
		base.OnStart();

		// Every Find path below must exist in the prefab, and the last three must carry
		// InputFields rather than Texts.
		this.transform.Find("InnerPanel/Title").GetComponent<Text>().text = EzRemoteConfig.shareVirusTitle;
		this.transform.Find("InnerPanel/Body").GetComponent<Text>().text = EzRemoteConfig.shareVirusBody;
		this.transform.Find("InnerPanel/Remark").GetComponent<Text>().text = EzRemoteConfig.shareVirusRemark;
		this.transform.Find("InnerPanel/Share/Text").GetComponent<Text>().text = EzRemoteConfig.shareVirusButton;
		this.transform.Find("InnerPanel/URL").GetComponent<InputField>().text = GameManager.instance.shareVirusUrl;
		// The counts come from GameManager's shareVirusResult and are turned into strings for
		// display.
		this.transform.Find("InnerPanel/Total/Value").GetComponent<InputField>().text = GameManager.instance.shareVirusResult.total.ToString();
		this.transform.Find("InnerPanel/Today/Value").GetComponent<InputField>().text = GameManager.instance.shareVirusResult.today.ToString();
	}

	public void Share()
	{
		this.OnClick("Share");

		this.Close();

		GameManager.instance.ShareVirus();
	}

	public void CopyURL()
	{
		EzClipboard.SetText(GameManager.instance.shareVirusUrl);
	}
}
