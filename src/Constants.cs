/// <summary>
/// Keys and default values of the stored player data.
/// </summary>
public static class Constants
{
	// The starting bubble is owned and active.
	public const string ActiveBubbleKey = "ActiveBubbleKey";
	public const string DefaultActiveBubbleKey = "1";
	public const string ActiveBubbleSprite = "ActiveBubbleSprite";
	public const string PurchasedBubbleKeys = "PurchasedBubbleKeys";
	public const string DefaultPurchasedBubbleKeys = "1";

	public const string AvailableCoins = "AvailableCoins";
	public const string DefaultAvailableCoins = "0";

	public const string ShowAds = "ShowAds";
	public const string DefaultShowAds = "True";

	public const string GodModes = "GodModes";
	public const string DefaultGodModes = "0";
}
