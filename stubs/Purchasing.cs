// Stands in for Unity IAP (UnityEngine.Purchasing): a billing stand-in that knows no prices and declines every purchase unless a test has set it paid.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
	public enum ProductType { NonConsumable }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { PaymentDeclined }

	public enum InitializationFailureReason { }

	public enum StoreSpecificPurchaseErrorCode { Unknown }

	public interface IPurchasingModule { }

	public interface IAppleConfiguration
	{
		string appReceipt { get; }

		bool canMakePayments { get; }
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions (Action<bool> callback);
	}

	public interface ITransactionHistoryExtensions
	{
		StoreSpecificPurchaseErrorCode GetLastStoreSpecificPurchaseErrorCode ();

		PurchaseFailureDescription GetLastPurchaseFailureDescription ();
	}

	public interface IExtensionProvider
	{
		T GetExtension<T> ();
	}

	public interface IStoreController
	{
		ProductCollection products { get; }

		void InitiatePurchase (Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);

		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);

		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	public class IDs { }

	public class PurchaseFailureDescription
	{
		internal PurchaseFailureDescription (string message) { this.message = message; }

		public string message { get; }
	}

	public class ProductDefinition
	{
		internal ProductDefinition (string id) { this.id = id; }

		public string id { get; }
	}

	public class ProductMetadata
	{
		public string localizedTitle { get; } = string.Empty;
		public string localizedDescription { get; } = string.Empty;
		public string isoCurrencyCode { get; } = string.Empty;
		public decimal localizedPrice { get; }
		public string localizedPriceString { get; } = string.Empty;
	}

	public class Product
	{
		internal Product (string id) { definition = new ProductDefinition (id); }

		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; } = new ProductMetadata ();
		public bool availableToPurchase { get { return true; } }
		public string transactionID { get; internal set; }
		public string receipt { get; internal set; }
	}

	public class ProductCollection
	{
		internal ProductCollection (Product[] all) { this.all = all; }

		public Product[] all { get; }

		public Product WithID (string id) { return Array.Find (all, p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs (Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }

		public Product purchasedProduct { get; }
	}

	public class ConfigurationBuilder
	{
		internal readonly UnityPurchasing.Store store = new UnityPurchasing.Store ();
		internal readonly List<Product> products = new List<Product> ();

		public static ConfigurationBuilder Instance (IPurchasingModule first) { return new ConfigurationBuilder (); }

		public T Configure<T> () { return (T)(object)store; }

		public ConfigurationBuilder AddProduct (string id, ProductType type, IDs storeIDs)
		{
			if (products.Find (p => p.definition.id == id) == null)
				products.Add (new Product (id));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// Only tests set this (through reflection); when true, a purchase completes with a receipt.
		private static bool paid;

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			SdkLog.Call ("UnityPurchasing", "Initialize", builder.products.Count + " products");
			builder.store.listener = listener;
			builder.store.products = new ProductCollection (builder.products.ToArray ());
			listener.OnInitialized (builder.store, builder.store);
		}

		internal class Store : IStoreController, IExtensionProvider, ITransactionHistoryExtensions, IAppleExtensions, IAppleConfiguration
		{
			static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

			internal IStoreListener listener;
			PurchaseFailureDescription lastFailure;
			int count;

			public ProductCollection products { get; internal set; }

			public string appReceipt { get { return string.Empty; } }

			public bool canMakePayments { get { return true; } }

			public T GetExtension<T> () { return (T)(object)this; }

			public StoreSpecificPurchaseErrorCode GetLastStoreSpecificPurchaseErrorCode () { return StoreSpecificPurchaseErrorCode.Unknown; }

			public PurchaseFailureDescription GetLastPurchaseFailureDescription () { return lastFailure; }

			public void RestoreTransactions (Action<bool> callback)
			{
				SdkLog.Call ("UnityPurchasing", "RestoreTransactions");
				callback (true);
			}

			public void InitiatePurchase (Product product)
			{
				SdkLog.Call ("UnityPurchasing", "InitiatePurchase", product.definition.id, paid ? "paid" : "unpaid");
				if (!paid) {
					lastFailure = new PurchaseFailureDescription ("Payment declined: the billing stand-in takes no payment.");
					listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
					return;
				}
				count++;
				product.transactionID = "standin.token." + count;
				string json = JsonSerializer.Serialize (new {
					orderId = "GPA.0000-0000-0000-" + count.ToString ("D5"),
					packageName = Application.identifier,
					productId = product.definition.id,
					purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds (),
					purchaseState = 0,
					purchaseToken = product.transactionID
				}, options);
				string signature = Convert.ToBase64String (Encoding.UTF8.GetBytes ("stand-in signature " + count));
				string payload = JsonSerializer.Serialize (new { json, signature }, options);
				product.receipt = JsonSerializer.Serialize (new { Store = "GooglePlay", TransactionID = product.transactionID, Payload = payload }, options);
				listener.ProcessPurchase (new PurchaseEventArgs (product));
			}
		}
	}
}
