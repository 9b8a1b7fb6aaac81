// Stand-in for Unity IAP, a billing service (not its code): a plain store that registers the
// products it is given and answers every purchase unpaid. Only a test may switch it to paying.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum InitializationFailureReason { PurchasingUnavailable }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum PurchaseProcessingResult { Complete }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public interface IPurchasingModule { }
	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions (Action<bool> callback); }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	/// <summary>Store ids of one product, by store name.</summary>
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> ids = new Dictionary<string, string> ();
		public void Add (string id, string store) { ids [store] = id; }
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator () { return ids.GetEnumerator (); }
		IEnumerator IEnumerable.GetEnumerator () { return GetEnumerator (); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<Product> products = new List<Product> ();
		public static ConfigurationBuilder Instance (IPurchasingModule module) { return new ConfigurationBuilder (); }

		public ConfigurationBuilder AddProduct (string id, ProductType type, IDs storeIDs)
		{
			// No store runs here, so the product keeps its own id as the store's.
			products.Add (new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } });
			return this;
		}
	}

	public class ProductDefinition { public string id, storeSpecificId; }

	public class ProductMetadata
	{
		/// <summary>The stand-in sells at no price, in ISO 4217's "no currency" code.</summary>
		public decimal localizedPrice = 0;
		public string isoCurrencyCode = "XXX";
	}

	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata = new ProductMetadata ();
		public bool availableToPurchase = true;
	}

	public class ProductCollection
	{
		internal readonly List<Product> all;
		internal ProductCollection (List<Product> all) { this.all = all; }
		public Product WithID (string id) { return all.Find (p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs (Product p) { purchasedProduct = p; }
		public Product purchasedProduct { get; }
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IExtensionProvider { T GetExtension<T> () where T : IStoreExtension; }

	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product product, PurchaseFailureReason reason);
	}

	public static class UnityPurchasing
	{
		/// <summary>Only a test's own call sets this: the store then takes payment for a purchase.</summary>
		public static bool testPaying;

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store { listener = listener, products = new ProductCollection (builder.products) };
			listener.OnInitialized (store, store);
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			public IStoreListener listener;
			public ProductCollection products { get; set; }

			public void InitiatePurchase (Product product)
			{
				if (testPaying) listener.ProcessPurchase (new PurchaseEventArgs (product));
				else listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
			}

			public T GetExtension<T> () where T : IStoreExtension { return (T)(object)this; }
			public void RestoreTransactions (Action<bool> callback) { callback (false); }
		}
	}
}
