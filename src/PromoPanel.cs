/*
 * Promo popup that loads GameManager's promo image. It allows tap-outside dismissal unless remote
 * config forces the promo.
 */
using UnityEngine;

public class PromoPanel : Panel
{
	protected override void OnStart()
	{
		base.OnStart();

		var image = this.GetComponentInChildren<WebImage>();
		image.Load(GameManager.instance.promoImage);

		this.cancelByClickBlank = !EzRemoteConfig.promoForce;
	}

	public void Download()
	{
		// Download logs the click, opens the promo through GameManager, then closes the panel.
		this.OnClick("Download");

		GameManager.instance.GotoPromo();

		this.Close();
	}
}
