// A stand-in for Unity's in-app purchasing and the app store's billing. It knows the products
// declared to it that catalog.txt lists, with their local prices. A purchase answers unpaid unless
// a test sets PaymentsAccepted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.Purchasing;

public enum ProductType
{
	Consumable,
	NonConsumable
}

public enum PurchaseProcessingResult
{
	Complete
}

public enum PurchaseFailureReason
{
	PaymentDeclined
}

public enum InitializationFailureReason
{
	NoProductsAvailable
}

public interface IExtensionProvider
{
}

public interface IStoreController
{
	ProductCollection products { get; }
	void InitiatePurchase(Product product);
}

public interface IStoreListener
{
	void OnInitialized(IStoreController controller, IExtensionProvider extensions);
	void OnInitializeFailed(InitializationFailureReason error);
	PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
	void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
}

public class StandardPurchasingModule
{
	public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
}

public class ConfigurationBuilder
{
	internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

	public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

	public ConfigurationBuilder AddProduct(string id, ProductType type)
	{
		// The product type is dropped, so a non-consumable is handled like any other product here,
		// unlike Unity IAP.
		products.Add(new ProductDefinition { id = id });
		return this;
	}
}

public class ProductDefinition
{
	public string id;
}

public class ProductMetadata
{
	public string localizedPriceString;
}

public class Product
{
	public ProductDefinition definition;
	public ProductMetadata metadata;
}

public class ProductCollection
{
	internal List<Product> all;

	public Product WithID(string id) => all.Find(p => p.definition.id == id);
}

public class PurchaseEventArgs
{
	public Product purchasedProduct;
}

public static class UnityPurchasing
{
	public static bool PaymentsAccepted;

	// Answers through the listener: the declared products the store's catalog holds.
	public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
	{
		// The listener is answered before Initialize returns; Unity IAP answers it later, once the
		// store replies.
		Dictionary<string, string> prices = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "catalog.txt"))
			.Select(l => l.Split(new[] { ' ' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
		Store store = new Store { listener = listener, products = new ProductCollection { all = builder.products
			.Where(d => prices.ContainsKey(d.id))
			.Select(d => new Product { definition = d, metadata = new ProductMetadata { localizedPriceString = prices[d.id] } }).ToList() } };
		if (store.products.all.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
		else listener.OnInitialized(store, store);
	}

	class Store : IStoreController, IExtensionProvider
	{
		public IStoreListener listener;
		public ProductCollection products { get; set; }

		public void InitiatePurchase(Product product)
		{
			// The result reaches the listener before InitiatePurchase returns, unlike Unity IAP,
			// which reports it later.
			if (PaymentsAccepted) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}
	}
}
