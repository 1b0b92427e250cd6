// Stand-in for the EzRemoteConfig service, which can't be reached here: plain in-game defaults that a run
// may change.
public static class EzRemoteConfig
{
	public static bool promoForce = false;

	public static string rateTitle = "Enjoying the game? Rate it!";
	public static bool rateForce = false;

	public static string shareRewardTitle = "Share";
	public static string shareRewardBody = "Share the game and get coins.";
	public static string shareRewardButton = "Share";

	public static string shareVirusTitle = "Invite friends";
	public static string shareVirusBody = "Share your link with friends.";
	public static string shareVirusRemark = "Counts update as friends join.";
	public static string shareVirusButton = "Share";

	public static string upgradeTitle = "New version";
	public static string upgradeBody = "A new version is out.";
	public static bool upgradeForce = false;
}
