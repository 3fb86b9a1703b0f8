namespace Assets.Scripts
{
    /// <summary>
    /// Products sold through the app store.
    /// </summary>
    public enum PurchasableProductTypes
    {
        Coins_50,
        Coins_100,
        Coins_200,
        Coins_500,
        Coins_1000,
        No_Ads,
        God_Modes
    }
}
