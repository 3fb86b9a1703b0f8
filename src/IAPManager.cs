/*
 * Sets up in-app purchasing and turns completed purchases into stored rewards. Start declares
 * seven products to UnityPurchasing, which answers through this listener. OnInitialized keeps the
 * controller and extension provider, and until then BuyProductID only logs. Each Buy method passes
 * one product id to BuyProductID. The store then calls ProcessPurchase on success, which adds
 * coins, turns ads off or adds five god modes through DataManager, or it calls OnPurchaseFailed,
 * which only logs. Each Awake overwrites instance, so the last script to wake is the one reached.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;

/// <summary>
/// Singleton that sets up the app store and grants what the player buys: coins, ad removal and
/// god modes.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{

	public static IAPManager instance = null;

	private IStoreController storeController;
	private IExtensionProvider storeExtensionProvider;

	// Product ids as the app store knows them.
	public string coins_50 = "coins_50";
	public string coins_100 = "coins_100";
	public string coins_200 = "coins_200";
	public string coins_500 = "coins_500";
	public string coins_1000 = "coins_1000";
	public string no_ads = "no_ads";
	public string god_modes_5 = "god_modes_5";

	void Awake ()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		builder.AddProduct (coins_50, ProductType.Consumable);
		builder.AddProduct (coins_100, ProductType.Consumable);
		builder.AddProduct (coins_200, ProductType.Consumable);
		builder.AddProduct (coins_500, ProductType.Consumable);
		builder.AddProduct (coins_1000, ProductType.Consumable);
		builder.AddProduct (no_ads, ProductType.NonConsumable);
		builder.AddProduct (god_modes_5, ProductType.Consumable);
		UnityPurchasing.Initialize (this, builder);
	}

	// True once the store has answered the set-up.
	public bool IsInitialized ()
	{
		return storeController != null && storeExtensionProvider != null;
	}

	public string GetProductPriceFromStore (string id)
	{
		// This needs a finished set-up, since storeController is null until OnInitialized. WithID
		// gives null for an id the store does not list.
		return storeController.products.WithID (id).metadata.localizedPriceString;
	}

	public void Buy50Coins ()
	{
		BuyProductID (coins_50);
	}

	public void Buy100Coins ()
	{
		BuyProductID (coins_100);
	}

	public void Buy200Coins ()
	{
		BuyProductID (coins_200);
	}

	public void Buy500Coins ()
	{
		BuyProductID (coins_500);
	}

	public void Buy1000Coins ()
	{
		BuyProductID (coins_1000);
	}

	public void BuyNoAds ()
	{
		BuyProductID (no_ads);
	}

	public void BuyGodModes ()
	{
		BuyProductID (god_modes_5);
	}

	void BuyProductID (string productId)
	{
		// A purchase asked for before the store answers is dropped with a log line, not queued.
		if (!IsInitialized ()) {
			Debug.Log ("Purchase of " + productId + " failed: the store is not initialized");
			return;
		}
		storeController.InitiatePurchase (storeController.products.WithID (productId));
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
		storeExtensionProvider = extensions;
	}

	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log ("Store set-up failed: " + error);
	}

	// Grants a purchase the store has completed.
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		string id = args.purchasedProduct.definition.id;
		if (id == coins_50) {
			DataManager.instance.AddCoins (50);
		} else if (id == coins_100) {
			DataManager.instance.AddCoins (100);
		} else if (id == coins_200) {
			DataManager.instance.AddCoins (200);
		} else if (id == coins_500) {
			DataManager.instance.AddCoins (500);
		} else if (id == coins_1000) {
			DataManager.instance.AddCoins (1000);
		} else if (id == no_ads) {
			// The text "False" replaces the default "True" that ShowAds returns while nothing is
			// stored.
			DataManager.instance.ShowAds = "False";
		} else if (id == god_modes_5) {
			// God modes are stored as text. With none stored, the default "0" parses to 0, so the
			// first purchase stores "5" and a second one stores "10".
			int godModes = Convert.ToInt32 (DataManager.instance.GetKeyValue (Constants.GodModes, Constants.DefaultGodModes));
			DataManager.instance.SetKeyValue (Constants.GodModes, (godModes + 5).ToString ());
		}
		// Complete tells the store that the purchase has been granted, so it is not delivered
		// again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log ("Purchase of " + product.definition.id + " failed: " + failureReason);
	}
}
