using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Singleton that keeps the player's coins and purchases through PlayerPrefs.
/// </summary>
public class DataManager : MonoBehaviour
{

	public static DataManager instance = null;

	public List<int> PurchasedBubbleProducts;

	void Awake ()
	{
		// The first instance is kept, and any later copy destroys its own game object.
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		UpdatePurchasedProductsList ();
	}

	public string GetKeyValue (string key, string defaultValue)
	{
		return PlayerPrefs.GetString (key, defaultValue);
	}

	public void SetKeyValue (string key, string value)
	{
		PlayerPrefs.SetString (key, value);
	}

	public int AvailableCoins {
		get { return Convert.ToInt32 (GetKeyValue (Constants.AvailableCoins, Constants.DefaultAvailableCoins)); }
	}

	public void AddCoins (int coins)
	{
		SetKeyValue (Constants.AvailableCoins, (AvailableCoins + coins).ToString ());
	}

	// Nothing is taken when there are too few coins.
	public bool SpendCoins (int coins)
	{
		if (coins > AvailableCoins) {
			return false;
		}
		SetKeyValue (Constants.AvailableCoins, (AvailableCoins - coins).ToString ());
		return true;
	}

	// The stored list is comma-separated, e.g. "1,4,7".
	public void UpdatePurchasedProductsList ()
	{
		PurchasedBubbleProducts = GetKeyValue (Constants.PurchasedBubbleKeys, Constants.DefaultPurchasedBubbleKeys)
			.Split (',').Select (int.Parse).ToList ();
	}

	// "True" until ad removal is bought.
	public string ShowAds {
		get { return GetKeyValue (Constants.ShowAds, Constants.DefaultShowAds); }
		set { SetKeyValue (Constants.ShowAds, value); }
	}
}
