// Stand-in for the Unity IAP store (UnityEngine.Purchasing, the classic IStoreListener API). Not Unity's
// code and no store is reached: Initialize hands the listener a controller holding the products that the
// builder added, and InitiatePurchase answers unpaid (OnPurchaseFailed) unless a test's own call has set
// UnityPurchasing.StandInPays, and only then calls ProcessPurchase. No start or setting sets it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PaymentDeclined = 5 }
	/// <summary>
	/// Only Complete exists here; Unity IAP also has Pending, which keeps a purchase open until it
	/// is confirmed.
	/// </summary>
	public enum PurchaseProcessingResult { Complete }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }
	public static class WinRT { public const string Name = "WinRT"; }

	public interface IPurchasingModule { }
	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions (Action<bool> callback); }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> m_StoreIds = new Dictionary<string, string> ();
		public void Add (string id, params string[] stores)
		{
			foreach (string store in stores) m_StoreIds [store] = id;
		}
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator () { return m_StoreIds.GetEnumerator (); }
		IEnumerator IEnumerable.GetEnumerator () { return GetEnumerator (); }
	}

	public class ProductDefinition
	{
		public ProductDefinition (string id, ProductType type) { this.id = id; this.type = type; }
		public string id { get; private set; }
		public ProductType type { get; private set; }
	}

	public class Product
	{
		public Product (ProductDefinition definition) { this.definition = definition; }
		public ProductDefinition definition { get; private set; }
		/// <summary>
		/// Always true in this stub; in Unity IAP it reflects whether the store reported the
		/// product as purchasable.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
	}

	public class ProductCollection
	{
		readonly List<Product> m_Products;
		public ProductCollection (List<Product> products) { m_Products = products; }
		public Product WithID (string id) { return m_Products.Find (p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public PurchaseEventArgs (Product product) { purchasedProduct = product; }
		public Product purchasedProduct { get; private set; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<Product> products = new List<Product> ();
		public static ConfigurationBuilder Instance (IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder (); }
		/// <summary>
		/// The store IDs are ignored here, and each product is known only by its id; Unity IAP maps
		/// them to each store's own product identifiers.
		/// </summary>
		public ConfigurationBuilder AddProduct (string id, ProductType type, IDs storeIDs)
		{
			products.Add (new Product (new ProductDefinition (id, type)));
			return this;
		}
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
		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
	}

	public static class UnityPurchasing
	{
		/// <summary>Stand-in only: false (unpaid) unless a test's own call sets it. Host.Reset clears it.</summary>
		public static bool StandInPays;

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new StandInStore (listener, builder.products);
			// The listener is called back at once, inside Initialize, whereas Unity IAP reports
			// initialization asynchronously once the store has answered.
			listener.OnInitialized (store, store);
		}

		class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
		{
			readonly IStoreListener m_Listener;
			public StandInStore (IStoreListener listener, List<Product> products)
			{
				m_Listener = listener;
				this.products = new ProductCollection (products);
			}
			public ProductCollection products { get; private set; }
			public void InitiatePurchase (Product product)
			{
				if (StandInPays) m_Listener.ProcessPurchase (new PurchaseEventArgs (product));
				else m_Listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
			}
			public T GetExtension<T> () where T : IStoreExtension { return this is T ext ? ext : default (T); }
			// Nothing was ever paid through the stand-in store, so there is nothing to restore.
			public void RestoreTransactions (Action<bool> callback) { callback (true); }
		}
	}
}
