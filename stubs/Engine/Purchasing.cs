// Stands in for Unity IAP (UnityEngine.Purchasing): the billing service. Initialization succeeds
// a frame later with the products the configuration names; the store lists no prices unless a
// test or the host gives them (StandInBilling.LocalizedPrices, read when asked). Nothing is ever
// paid: a purchase fails with PaymentDeclined a frame later, unless a test's own call has set
// StandInBilling.NextPurchaseSucceeds, which lets exactly the next purchase through; its receipt is
// signed with a key made at random for this process (StandInBilling.ReceiptKey); only a server
// stand-in run in the same process is given the signer (StandInBilling.Sign), so it can tell it from a made-up one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using EngineStandIn;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Host")]

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum PurchaseProcessingResult { Complete, Pending }

	public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }

	/// <summary>Why initialization failed. The stand-in's initialization always succeeds.</summary>
	public enum InitializationFailureReason { }

	public interface IPurchasingModule { }

	public interface IExtensionProvider { }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public partial class StandardPurchasingModule : IPurchasingModule
	{
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return instance; }
	}

	public partial class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public partial class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductType type { get; private set; }

		internal ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			storeSpecificId = id;
			this.type = type;
		}
	}

	public partial class ProductMetadata
	{
		internal string productId;
		/// <summary>The price StandInBilling.LocalizedPrices lists now for the product.</summary>
		public string localizedPriceString { get { return StandInBilling.PriceOf(productId); } }
		/// <summary>The number in localizedPriceString ("$1.99" gives 1.99), 0 when it shows none.</summary>
		public decimal localizedPrice
		{
			get
			{
				string number = new string(localizedPriceString.Where(c => char.IsDigit(c) || c == '.').ToArray());
				decimal price;
				return decimal.TryParse(number, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out price) ? price : 0m;
			}
		}
	}

	public partial class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; internal set; } = new ProductMetadata();
		public bool availableToPurchase { get; internal set; }
		public string transactionID { get; internal set; }
		public string receipt { get; internal set; }
	}

	public partial class ProductCollection
	{
		internal Product[] products = new Product[0];
		public Product[] all { get { return products; } }
		public Product WithID(string id) { return products.FirstOrDefault(p => p.definition.id == id); }
	}

	public partial class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public static partial class UnityPurchasing
	{
		/// <summary>Answers the listener a frame later with a store that lists the configured products.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new StandInStore(listener);
			store.products.products = builder.products.Select(d => new Product
			{
				definition = d,
				availableToPurchase = true,
				metadata = new ProductMetadata { productId = d.id },
			}).ToArray();
			StandInBilling.Later(() => listener.OnInitialized(store, store));
		}
	}

	class StandInStore : IStoreController, IExtensionProvider
	{
		readonly IStoreListener listener;
		public ProductCollection products { get; } = new ProductCollection();

		public StandInStore(IStoreListener listener) { this.listener = listener; }

		public void InitiatePurchase(Product product)
		{
			StandInBilling.Later(() =>
			{
				if (product == null || !products.products.Contains(product) || !product.availableToPurchase)
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
					return;
				}
				if (!StandInBilling.NextPurchaseSucceeds)
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
					return;
				}
				StandInBilling.NextPurchaseSucceeds = false;
				product.transactionID = Guid.NewGuid().ToString("N");
				product.receipt = JsonSerializer.Serialize(new Dictionary<string, string>
				{
					{ "Store", "StandInBilling" },
					{ "TransactionID", product.transactionID },
					{ "Payload", StandInBilling.Sign(product.transactionID, product.definition.id) },
				});
				listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			});
		}
	}

	/// <summary>The stand-in billing service's switches, for tests and the host only.</summary>
	public static class StandInBilling
	{
		/// <summary>When set, the next purchase is paid; it clears itself once used.</summary>
		public static bool NextPurchaseSucceeds;

		/// <summary>Prices the store lists, by product id; a product without one shows no price.</summary>
		public static readonly Dictionary<string, string> LocalizedPrices = new Dictionary<string, string>();

		static readonly Queue<Action> answers = new Queue<Action>();

		static StandInBilling()
		{
			Player.OnFrame(() =>
			{
				for (int n = answers.Count; n > 0; n--) answers.Dequeue()();
			});
			// Player.Reset forgets the switch and the answers not given yet.
			Player.Resetting += () =>
			{
				NextPurchaseSucceeds = false;
				answers.Clear();
			};
		}

		internal static string PriceOf(string id)
		{
			string price;
			return LocalizedPrices.TryGetValue(id, out price) ? price : string.Empty;
		}

		internal static void Later(Action answer) { answers.Enqueue(answer); }

		/// <summary>The receipt's payload: the billing service's signature of the transaction and
		/// product. The server stand-in (GameServer Store.cs) checks it with this signer, so it
		/// credits no receipt this stand-in did not issue.</summary>
		internal static string Sign(string transactionId, string productId)
		{
			using (var hmac = new System.Security.Cryptography.HMACSHA256(ReceiptKey))
				return Convert.ToHexString(hmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes(transactionId + "|" + productId))).ToLowerInvariant();
		}

		/// <summary>The signing key: random for each process; only Sign reads it. The host (and no test)
		/// gives Sign to a server stand-in run in-process (GameServer.Options.ReceiptSigner); a server on
		/// its own never has it.</summary>
		static readonly byte[] ReceiptKey = System.Security.Cryptography.RandomNumberGenerator.GetBytes(32);
	}
}
