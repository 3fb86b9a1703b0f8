using System;
using System.Reflection;
using Assets.Scripts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scene objects that the scripts look up by name and sets their
/// serialized fields, as the engine's scenes would.
/// </summary>
public static class GameScene
{
	public static GameObject Add(string name, Transform parent = null, string tag = "Untagged")
	{
		GameObject obj = new GameObject(name) { tag = tag };
		if (parent != null) obj.transform.SetParent(parent, false);
		return obj;
	}

	// Sets a serialized field, private ones included, as the editor does.
	public static void Set(object script, string field, object value) => script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);

	// An empty scene on a 1080x1920 screen, with no stored data and no singletons left.
	public static void Reset()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		AdsManager.instance = null;
		DataManager.instance = null;
		Screen.width = 1080;
		Screen.height = 1920;
	}

	// The falling run: camera and walls, the level manager with one level section, the score and
	// the balloon above the initial level end.
	public static Balloon BuildRun()
	{
		GameObject camera = Add("Main Camera", null, "MainCamera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 5;
		Transform walls = Add("Walls", camera.transform).AddComponent<Walls>().transform;
		foreach (string wall in new[] { "Wall1", "Wall2", "Wall3" })
		{
			GameObject obj = Add(wall, walls);
			obj.AddComponent<BoxCollider2D>();
			obj.AddComponent<Wall>();
		}

		GameObject level = Add("Level");
		GameObject obstacle = Add("Obstacle", level.transform, "Obstacle");
		obstacle.transform.position = new Vector3(1, -4, 0);
		obstacle.AddComponent<BoxCollider2D>();
		obstacle.AddComponent<BackAndForth>();
		Add("LevelEnd", level.transform, "LevelEnd").AddComponent<BoxCollider2D>().transform.position = new Vector3(0, -8, 0);
		Engine.MakePrefab(level);

		GameObject manager = Add("GameManager");
		LevelManager levelManager = manager.AddComponent<LevelManager>();
		levelManager.levels = new[] { level };
		levelManager.nextLevelPosition = new Vector3(0, -10, 0);
		GameObject ui = Add("GameplayUI");
		manager.AddComponent<GameManager>().GameplayUI = ui.transform;
		Add("Score", Add("ScorePlaceholder", ui.transform).transform).AddComponent<Text>();

		Add("InitialLevelEnd", null, "InitialLevelEnd").AddComponent<BoxCollider2D>().transform.position = new Vector3(0, -8, 0);
		Add("Bird").AddComponent<bird>();
		GameObject balloon = Add("Balloon");
		balloon.transform.position = new Vector3(0, 3, 0);
		balloon.AddComponent<Rigidbody2D>();
		balloon.AddComponent<Renderer>();
		camera.AddComponent<CameraMovement>().Player = balloon.transform;
		return balloon.AddComponent<Balloon>();
	}

	// The shop: data, ads and store managers, the item details panel, two items and a store
	// button for each product.
	public static void BuildShop()
	{
		Add("DataManager").AddComponent<DataManager>();
		Add("AdsManager").AddComponent<AdsManager>();
		Add("IAPManager").AddComponent<IAPManager>();
		GameObject panel = Add("PanelProductDetails");
		foreach (string name in new[] { "BtnSetActive", "BtnGetProduct" })
		{
			GameObject button = Add(name, panel.transform);
			button.AddComponent<ProductsManager>();
			button.AddComponent<Button>();
			button.AddComponent<Image>();
			Add("Text", button.transform).AddComponent<TextMeshProUGUI>();
		}
		Add("TxtAvailableCoins").AddComponent<TextMeshProUGUI>();
		Add("ProductImage").AddComponent<Image>();
		AddItem("ItemRed", 2, 20, "BubbleRed", "PlayerRed");
		AddItem("ItemMini", 3, 50, "BubbleMini", "PlayerMini");

		foreach (PurchasableProductTypes type in Enum.GetValues(typeof(PurchasableProductTypes)))
		{
			GameObject button = Add("Btn" + type);
			button.AddComponent<Button>();
			PurchasableProducts product = button.AddComponent<PurchasableProducts>();
			product.PurchasableProductTypes = type;
			product.PriceText = Add("Label", button.transform).AddComponent<TextMeshProUGUI>();
			product.PriceText.text = type.ToString().Replace('_', ' ');
		}
	}

	static void AddItem(string name, int key, int price, string spriteName, string playerSpriteName)
	{
		ProductsManager item = Add(name).AddComponent<ProductsManager>();
		Set(item, "sprite", new Sprite { name = spriteName });
		Set(item, "ItemKey", key);
		Set(item, "ItemPriceCoins", price);
		Set(item, "ItemSpriteName", spriteName);
		Set(item, "PlayerSpriteName", playerSpriteName);
	}
}
