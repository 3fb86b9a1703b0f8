/*
 * Plays the game from the host side. Main resets the engine state, builds the run and the shop
 * into one scene, and plays one frame so that each script built so far gets Awake and then Start
 * before anything is read. It then drops the balloon onto the initial level end and then onto the
 * obstacle, printing the balloon, score, camera and obstacles after each step. Next it works
 * through the shop buttons and one store purchase, printing the coins and button states after
 * each. The helpers find scene objects by name, so they depend on the names GameScene gives them.
 */
using System;
using System.Linq;
using Assets.Scripts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game as a player would: a run down to game over, then the shop and the store.
/// </summary>
public static class Program
{
	public static void Main()
	{
		GameScene.Reset();
		Balloon balloon = GameScene.BuildRun();
		GameScene.BuildShop();
		Engine.Frame();
		ShowRun("Start");

		FallTo(balloon, GameObject.Find("InitialLevelEnd"));
		ShowRun("Initial level end reached");
		FallTo(balloon, GameObject.Find("Obstacle"));
		ShowRun("Obstacle hit");

		ShowShop("Shop opened");
		Console.WriteLine("   store: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<PurchasableProducts>().Select(p => p.PriceText.text)));
		AdsManager.instance.ShowRewardedVideoAd();
		Engine.Frame();
		ShowShop("Rewarded video asked for");
		Click("ItemRed", p => p.SetProduct());
		ShowShop("Red bubble previewed");
		Click("BtnGetProduct", p => p.GetProduct());
		ShowShop("Red bubble bought");
		Click("BtnSetActive", p => p.SetProductAsActive());
		ShowShop("Red bubble made active");
		GameObject.Find("BtnCoins_50").GetComponent<PurchasableProducts>().PurchaseProduct();
		ShowShop("50 coins asked for");
	}

	// Moves the balloon down as the physics would, then fires the trigger it enters.
	static void FallTo(Balloon balloon, GameObject target)
	{
		while (balloon.transform.position.y > target.transform.position.y)
		{
			balloon.transform.position -= new Vector3(0, 0.1f, 0);
			Engine.Frame();
		}
		// No physics fires the trigger here, so it is sent by hand to every script on the balloon
		// with the target's Collider2D. The frame after it lets destroys and coroutines started by
		// the trigger take effect.
		balloon.gameObject.SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
		Engine.Frame();
	}

	/// <summary>
	/// Calls the handler on the ProductsManager of the named object, the way a button click would.
	/// </summary>
	static void Click(string name, Action<ProductsManager> onClick) => onClick(GameObject.Find(name).GetComponent<ProductsManager>());

	static void ShowRun(string step)
	{
		Console.WriteLine("== " + step + ": balloon y " + GameObject.Find("Balloon").transform.position.y.ToString("0.0")
			+ ", score " + GameObject.Find("Score").GetComponent<Text>().text
			+ ", camera y " + Camera.main.transform.position.y.ToString("0.0")
			+ ", obstacles at " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<BackAndForth>()
				.Select(o => "(" + o.transform.position.x.ToString("0.00") + ", " + o.transform.position.y + ")")));
	}

	static void ShowShop(string step)
	{
		GameObject getProduct = GameObject.Find("BtnGetProduct");
		Console.WriteLine("== " + step + ": coins label " + GameObject.Find("TxtAvailableCoins").GetComponent<TextMeshProUGUI>().text
			+ " (stored " + DataManager.instance.AvailableCoins + ")"
			+ ", get button \"" + getProduct.GetComponentInChildren<TextMeshProUGUI>().text + "\" enabled " + getProduct.GetComponent<Button>().interactable
			+ ", set-active enabled " + GameObject.Find("BtnSetActive").GetComponent<Button>().interactable);
	}
}
