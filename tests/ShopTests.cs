/*
 * Checks the bubble shop against a stored purchase list of keys 1 and 2. Selecting an item fills
 * the preview and sets both buttons to match whether it is owned. Buying spends coins only when
 * the balance covers the price and records the key once. Making an item active stores its key and
 * sprite. The purchased list falls back to key 1 alone when nothing is stored.
 */
using Assets.Scripts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
	public ShopTests()
	{
		// The red bubble (key 2) is owned besides the starting one; the mini bubble (key 3) is not.
		PlayerPrefs.SetString(Constants.PurchasedBubbleKeys, "1,2");
		GameScene.BuildShop();
		Engine.Frame();
	}

	/// <summary>
	/// Each shop button and item carries the same script, so tests find it by object name.
	/// </summary>
	static ProductsManager Script(string name) => GameObject.Find(name).GetComponent<ProductsManager>();

	static Button Button(string name) => GameObject.Find(name).GetComponent<Button>();

	static string Text(string name) => GameObject.Find(name).GetComponentInChildren<TextMeshProUGUI>().text;

	[Fact]
	public void PreviewShowsWhetherTheItemIsOwned()
	{
		DataManager.instance.AddCoins(7);
		Script("ItemMini").SetProduct();
		GameObject image = GameObject.Find("ProductImage");
		Assert.Equal("BubbleMini", image.GetComponent<Image>().sprite.name);
		// The mini bubble's preview is drawn at 0.7 scale, and an unowned item shows its price on
		// an enabled buy button.
		Assert.Equal(new Vector3(0.7f, 0.7f, 0.7f), image.transform.localScale);
		Assert.Equal(new Color(0xFF / 255f, 0x62 / 255f, 0x79 / 255f, 1), GameObject.Find("BtnGetProduct").GetComponent<Image>().color);
		Assert.Equal("Get for 50 coins", Text("BtnGetProduct"));
		Assert.True(Button("BtnGetProduct").interactable);
		Assert.False(Button("BtnSetActive").interactable);
		Assert.Equal("7", Text("TxtAvailableCoins"));

		Script("ItemRed").SetProduct();
		// An owned item restores full scale, shows "Available", and swaps which button is enabled.
		Assert.Equal(new Vector3(1, 1, 1), image.transform.localScale);
		Assert.Equal(new Color(0x23 / 255f, 0xEA / 255f, 0x29 / 255f, 1), GameObject.Find("BtnGetProduct").GetComponent<Image>().color);
		Assert.Equal("Available", Text("BtnGetProduct"));
		Assert.False(Button("BtnGetProduct").interactable);
		Assert.True(Button("BtnSetActive").interactable);
	}

	[Fact]
	public void BuyingSpendsTheCoinsOnceAndOnlyWhenThereAreEnough()
	{
		PlayerPrefs.SetString(Constants.PurchasedBubbleKeys, "1,4");
		// Replaces the stored keys and reloads them, so this test starts from keys 1 and 4.
		DataManager.instance.UpdatePurchasedProductsList();
		DataManager.instance.AddCoins(49);
		Script("ItemMini").SetProduct();
		Script("BtnGetProduct").GetProduct();
		Assert.Contains("Please purchase coins", log.ToString());
		// With 49 coins against a price of 50, the purchase is refused and nothing is stored.
		Assert.Equal("1,4", PlayerPrefs.GetString(Constants.PurchasedBubbleKeys, null));
		Assert.Equal(49, DataManager.instance.AvailableCoins);

		DataManager.instance.AddCoins(11);
		Script("BtnGetProduct").GetProduct();
		// At 60 coins the buy goes through: key 3 is appended, and 60 - 50 leaves 10.
		Assert.Equal("1,4,3", PlayerPrefs.GetString(Constants.PurchasedBubbleKeys, null));
		Assert.Contains(3, DataManager.instance.PurchasedBubbleProducts);
		Assert.Equal("10", Text("TxtAvailableCoins"));
		Assert.True(Button("BtnSetActive").interactable);
		Assert.False(Button("BtnGetProduct").interactable);

		DataManager.instance.AddCoins(40);
		Script("BtnGetProduct").GetProduct();
		// Buying an owned item again changes neither the keys nor the 50-coin balance.
		Assert.Equal("1,4,3", PlayerPrefs.GetString(Constants.PurchasedBubbleKeys, null));
		Assert.Equal(50, DataManager.instance.AvailableCoins);
	}

	[Fact]
	public void MakingAnItemActiveStoresItAndDisablesTheButton()
	{
		Script("ItemRed").SetProduct();
		Script("BtnSetActive").SetProductAsActive();
		Assert.Equal("2", PlayerPrefs.GetString(Constants.ActiveBubbleKey, null));
		// The sprite name is stored alongside the key.
		Assert.Equal("PlayerRed", PlayerPrefs.GetString(Constants.ActiveBubbleSprite, null));
		Assert.False(Button("BtnSetActive").interactable);

		Script("ItemMini").SetProduct();
		Script("ItemRed").SetProduct();
		// Reselecting the active item keeps its activate button disabled.
		Assert.False(Button("BtnSetActive").interactable);
	}

	[Fact]
	public void SpendCoinsRefusesMoreThanThereIs()
	{
		DataManager.instance.AddCoins(10);
		Assert.False(DataManager.instance.SpendCoins(11));
		Assert.Equal(10, DataManager.instance.AvailableCoins);
		// Spending exactly the balance is allowed and leaves zero.
		Assert.True(DataManager.instance.SpendCoins(10));
		Assert.Equal(0, DataManager.instance.AvailableCoins);
	}

	[Fact]
	public void PurchasedListIsReadFromTheStoredKeysOrTheDefault()
	{
		Assert.Equal(new[] { 1, 2 }, DataManager.instance.PurchasedBubbleProducts);
		PlayerPrefs.DeleteAll();
		DataManager.instance.UpdatePurchasedProductsList();
		// With nothing stored, the list falls back to key 1 alone.
		Assert.Equal(new[] { 1 }, DataManager.instance.PurchasedBubbleProducts);
	}
}
