/*
 * Checks the in-app purchase buttons against the store stub. Prices appear on the buttons after
 * two frames. Purchases grant coins, god modes or ad removal only while the stub accepts payments.
 * A buy attempted before the store is ready fails with a log line.
 */
using System;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class StoreTests : SceneTest
{
	public StoreTests() => GameScene.BuildShop();

	/// <summary>
	/// Each product button is named "Btn" followed by its enum value.
	/// </summary>
	static PurchasableProducts Button(PurchasableProductTypes type) => GameObject.Find("Btn" + type).GetComponent<PurchasableProducts>();

	static void ClickAll()
	{
		// Clicks one button per enum value, so every product type needs a matching button in the
		// scene.
		foreach (PurchasableProductTypes type in Enum.GetValues(typeof(PurchasableProductTypes))) Button(type).PurchaseProduct();
	}

	[Fact]
	public void ButtonsShowStorePricesAndUnpaidPurchasesGrantNothing()
	{
		GameObject.Find("IAPManager").GetComponent<IAPManager>().Buy50Coins();
		// A purchase before any frame runs fails because the store is not initialized yet.
		Assert.Contains("coins_50 failed: the store is not initialized", log.ToString());
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("Coins 50 $0.99", Button(PurchasableProductTypes.Coins_50).PriceText.text);
		Assert.Equal("God Modes $0.99", Button(PurchasableProductTypes.God_Modes).PriceText.text);
		Assert.Equal("No Ads $1.99", Button(PurchasableProductTypes.No_Ads).PriceText.text);
		// The no-ads button stays clickable until that product is bought.
		Assert.True(Button(PurchasableProductTypes.No_Ads).GetComponent<Button>().interactable);

		ClickAll();
		Assert.Contains("Purchase of god_modes_5 failed: PaymentDeclined", log.ToString());
		Assert.Equal(0, DataManager.instance.AvailableCoins);
		// Declined payments leave coins, the ad flag and the god-mode count at their defaults.
		Assert.Equal("True", DataManager.instance.ShowAds);
		Assert.Equal("0", PlayerPrefs.GetString(Constants.GodModes, "0"));
	}

	[Fact]
	public void PaidPurchasesGrantTheirProducts()
	{
		Engine.Frame();
		// The flag is static, so the finally block resets it even if a click throws.
		UnityPurchasing.PaymentsAccepted = true;
		try
		{
			ClickAll();
		}
		finally
		{
			UnityPurchasing.PaymentsAccepted = false;
		}
		// 1850 is the total granted by all coin products together.
		Assert.Equal(1850, DataManager.instance.AvailableCoins);
		Assert.Equal("False", DataManager.instance.ShowAds);
		Assert.Equal("5", PlayerPrefs.GetString(Constants.GodModes, null));

		GameObject noAds = GameScene.Add("BtnNoAdsAgain");
		noAds.AddComponent<Button>();
		noAds.AddComponent<PurchasableProducts>().PurchasableProductTypes = PurchasableProductTypes.No_Ads;
		Engine.Frame();
		// A no-ads button created after the purchase starts out disabled.
		Assert.False(noAds.GetComponent<Button>().interactable);
	}
}
