/*
 * Tests Panel and its subclasses by opening prefabs by name with Panel.Open and calling their
 * button methods directly. Each test then checks which panels are open, what the callback
 * received, and the lines written to Engine.log, such as OpenURL, Share, Quit and Analytics.
 * SceneTest registers every prefab and resets the ad and remote-config flags before each test. A
 * Run(0.25f) after opening sends one frame, so a panel's per-frame setup can take effect before
 * the asserts.
 */
using System;
using System.IO;
using System.Linq;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PanelTests : SceneTest
{
	[Fact]
	public void OpenByNameReusesTheOpenPanelAndBringsItToTheFront()
	{
		var rate = Panel.Open("RatePanel");

		Panel.Open("LoadingPanel");

		// Reopening a name that is already open returns the same instance, moves it to the last
		// sibling under the canvas, and keeps the bare prefab name.
		Assert.Same(rate, Panel.Open("RatePanel"));
		Assert.Same(rate, this.canvas.GetComponentsInChildren<Panel>().Last());
		Assert.Equal("RatePanel", rate.name);
		Assert.True(Panel.IsOpened("RatePanel"));
	}

	[Fact]
	public void CancelTellsTheCallbackFirstAndCloseDestroysOrHides()
	{
		string clicked = null;
		// The callback records IsOpened at the moment it runs, so "CancelTrue" proves the callback
		// runs before the panel closes.
		var panel = Panel.Open("LoadingPanel", null, button => clicked = button + Panel.IsOpened("LoadingPanel"));

		panel.Cancel();

		Assert.Equal("CancelTrue", clicked);
		Assert.False(Panel.IsOpened("LoadingPanel"));
		// The instance compares equal to null through Unity's overloaded equality, because Cancel
		// destroyed it.
		Assert.True(panel == null);

		panel = Panel.Open("LoadingPanel");
		// With destroying off, Close only hides the panel. The name lookup still finds it, but the
		// instance reports itself as not opened.
		panel.destoryOnClosed = false;
		Panel.Close("LoadingPanel");

		Assert.True(Panel.IsOpened("LoadingPanel"));
		Assert.False(panel.IsOpened());
	}

	[Fact]
	public void BlankPressCancelsAndAnUnknownNameWarns()
	{
		var panel = Panel.Open("RatePanel");

		panel.cancelByClickBlank = true;
		// A press that lands on InnerPanel does not cancel; only a press on the panel's own blank
		// area does.
		panel.OnPointerDown(new PointerEventData { pointerEnter = panel.transform.Find("InnerPanel").gameObject });
		Assert.True(Panel.IsOpened("RatePanel"));

		panel.OnPointerDown(new PointerEventData { pointerEnter = panel.gameObject });
		Assert.False(Panel.IsOpened("RatePanel"));

		// An unknown prefab name gives null and logs a warning instead of throwing.
		Assert.Null(Panel.Open("NoSuchPanel"));
		Assert.Contains("Warning: Cannot find NoSuchPanel prefab!", Engine.log);
	}

	[Fact]
	public void BackKeyCancelsTheTopmostPanelAndQuitsWithNone()
	{
		Panel.Open("LoadingPanel");
		// GameOverPanel is on top but refuses the back key. The first Escape therefore closes
		// LoadingPanel beneath it, and the second, with only the refusing panel left, logs Quit.
		Panel.Open("GameOverPanel").cancelByBack = false;

		Engine.Press(KeyCode.Escape);
		Run(0.25f);

		Assert.False(Panel.IsOpened("LoadingPanel"));
		Assert.True(Panel.IsOpened("GameOverPanel"));
		Assert.DoesNotContain("Quit", Engine.log);

		Engine.Press(KeyCode.Escape);
		Run(0.25f);

		Assert.Contains("Quit", Engine.log);
	}

	[Fact]
	public void RatePanelOpensTheRateUrlAndThenGameOver()
	{
		this.game.rateUrl = "https://example.com/rate";
		// Forcing the rate prompt hides the Later button.
		EzRemoteConfig.rateForce = true;

		var panel = (RatePanel)Panel.Open("RatePanel");

		Run(0.25f);
		Assert.Equal(EzRemoteConfig.rateTitle, Shown(panel, "InnerPanel/Title"));
		Assert.False(panel.transform.Find("InnerPanel/Buttons/Later").gameObject.activeSelf);

		panel.Rate();

		Assert.Contains("OpenURL https://example.com/rate", Engine.log);
		Assert.False(Panel.IsOpened("RatePanel"));
		Assert.True(Panel.IsOpened("GameOverPanel"));
	}

	[Fact]
	public void ReviveWithAVideoRevivesAndWithoutOneEndsTheGame()
	{
		var revived = 0;

		// SceneTest marks a rewarded video as ready, so Revive passes through LoadingPanel, logs
		// its analytics line, fires onRevive once and leaves neither panel open.
		this.controller.onRevive.AddListener(() => revived++);
		((RevivePanel)Panel.Open("RevivePanel")).Revive();

		Assert.Equal(1, revived);
		Assert.Contains("Analytics LoadingPanel Open ", Engine.log);
		Assert.False(Panel.IsOpened("RevivePanel") || Panel.IsOpened("LoadingPanel"));

		// With no video the game ends instead. Score 10 is below best 20, so best stays, while a
		// later GameOver with score 30 raises it.
		EzAds.rewardedVideoReady = false;
		this.game.score = 10;
		this.game.bestScore = 20;
		((RevivePanel)Panel.Open("RevivePanel")).Revive();

		Assert.Equal(1, revived);
		Assert.False(Panel.IsOpened("RevivePanel") || Panel.IsOpened("LoadingPanel"));
		Assert.True(Panel.IsOpened("GameOverPanel"));
		Assert.Equal(20, this.game.bestScore);

		this.game.score = 30;
		this.game.GameOver();

		Assert.Equal(30, this.game.bestScore);
	}

	[Fact]
	public void PromoPanelLoadsItsImageAndDownloadOpensThePromoUrl()
	{
		// A three-byte temp file loaded through a file URI must arrive unchanged as the RawImage's
		// texture data.
		var file = Path.GetTempFileName();

		File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
		this.game.promoImage = new Uri(file).AbsoluteUri;
		this.game.promoUrl = "https://example.com/promo";
		EzRemoteConfig.promoForce = true;

		var panel = (PromoPanel)Panel.Open("PromoPanel");

		panel.cancelByClickBlank = true;
		Run(0.25f);

		Assert.Equal(new byte[] { 1, 2, 3 }, panel.GetComponentInChildren<RawImage>().texture.data);
		// The test sets cancelByClickBlank to true before the frame and expects it to be false
		// once the image is in.
		Assert.False(panel.cancelByClickBlank);

		panel.Download();

		Assert.Contains("OpenURL https://example.com/promo", Engine.log);
		Assert.False(Panel.IsOpened("PromoPanel"));
	}

	[Fact]
	public void AFailedImageDownloadWarnsAndLeavesTheImage()
	{
		// Nothing is expected to serve an image at this local address, so the load fails, logs a
		// warning and leaves the texture null.
		this.game.promoImage = "http://127.0.0.1:9/promo.png";

		var panel = Panel.Open("PromoPanel");

		Run(0.25f);

		Assert.Null(panel.GetComponentInChildren<RawImage>().texture);
		Assert.Contains(Engine.log, line => line.StartsWith("Warning: Cannot load image"));
	}

	[Fact]
	public void PurchaseMarksTheGamePurchased()
	{
		((PruchasPanel)Panel.Open("PruchasPanel")).OnPruchasSuccess();

		Assert.True(this.game.purchased);
	}

	[Fact]
	public void ShareRewardSharesTheLinkAndAddsTheCoins()
	{
		this.game.shareVirusUrl = "https://example.com/invite";
		// The coins assertion expects exactly the reward of 50 after one share.
		this.game.shareRewardCoins = 50;

		var panel = (ShareRewardPanel)Panel.Open("ShareRewardPanel");

		Run(0.25f);
		Assert.Equal(EzRemoteConfig.shareRewardBody, Shown(panel, "InnerPanel/Body"));

		panel.Share();

		Assert.False(Panel.IsOpened("ShareRewardPanel"));
		Assert.Contains("Share https://example.com/invite", Engine.log);
		Assert.Equal(50, this.game.coins);
	}

	[Fact]
	public void ShareVirusShowsTheLinkAndCountsTodayFromMidnight()
	{
		this.game.shareVirusUrl = "https://example.com/invite";
		this.game.shareVirusResult.total = 4;
		this.game.shareVirusResult.today = 3;
		// The stored day is yesterday, so on reopening today's count restarts. Three from
		// yesterday gives 0, the share makes 1, and the total goes from 4 to 5.
		this.game.shareVirusResult.day = DateTime.Today.AddDays(-1);

		var panel = (ShareVirusPanel)Panel.Open("ShareVirusPanel");

		Run(0.25f);
		Assert.Equal("https://example.com/invite", panel.transform.Find("InnerPanel/URL").GetComponent<InputField>().text);

		panel.CopyURL();
		Assert.Equal("https://example.com/invite", EzClipboard.text);

		panel.Share();
		Assert.Contains("Share https://example.com/invite", Engine.log);

		panel = (ShareVirusPanel)Panel.Open("ShareVirusPanel");
		Run(0.25f);

		Assert.Equal("5", panel.transform.Find("InnerPanel/Total/Value").GetComponent<InputField>().text);
		Assert.Equal("1", panel.transform.Find("InnerPanel/Today/Value").GetComponent<InputField>().text);
	}

	[Fact]
	public void StageClearShowsNextWhileAStageIsLeftAndMovesOn()
	{
		// With two stages, stage 0 shows Next. After Next the game is on stage 1, the last one, so
		// Next is hidden.
		this.game.stageCount = 2;

		var panel = (StageClearPanel)Panel.Open("StageClearPanel");
		var next = panel.transform.Find("InnerPanel/Next").gameObject;

		Run(0.25f);
		Assert.True(next.activeSelf);

		panel.Next();
		Run(0.25f);

		Assert.Equal(1, this.game.stage);
		Assert.Contains("LoadScene 1", Engine.log);
		Assert.False(next.activeSelf);
	}

	[Fact]
	public void UpgradeClosesUnlessForcedAndLaterQuitsWhenForced()
	{
		this.game.upgradeUrl = "https://example.com/upgrade";

		var panel = (UpgradePanel)Panel.Open("UpgradePanel");

		Run(0.25f);
		Assert.Equal(EzRemoteConfig.upgradeTitle, Shown(panel, "InnerPanel/Title"));

		panel.Upgrade();
		Assert.Contains("OpenURL https://example.com/upgrade", Engine.log);
		Assert.False(Panel.IsOpened("UpgradePanel"));

		((UpgradePanel)Panel.Open("UpgradePanel")).Later();
		Assert.False(Panel.IsOpened("UpgradePanel"));
		Assert.DoesNotContain("Quit", Engine.log);

		// When forced, Upgrade keeps the panel open, and Later both reports "Cancel" to the
		// callback and quits.
		EzRemoteConfig.upgradeForce = true;

		string clicked = null;

		panel = (UpgradePanel)Panel.Open("UpgradePanel", null, button => clicked = button);
		panel.Upgrade();
		Assert.True(Panel.IsOpened("UpgradePanel"));

		panel.Later();
		Assert.Equal("Cancel", clicked);
		Assert.Contains("Quit", Engine.log);
	}
}
