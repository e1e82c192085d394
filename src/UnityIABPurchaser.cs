using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The in-app billing link: registers the gem packs of StoreConfig with the store when it starts,
/// buys them, and passes the store's answers on to InappManager. Its state is static, so it stays
/// initialized across scenes.
/// </summary>
public class UnityIABPurchaser : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// The gem packs' product ids, in the order of GemShopController.GemItem.
	/// </summary>
	public static readonly string[] ProductList = new string[] {
		StoreConfig.PRODUCT_ID_INAPP2,
		StoreConfig.PRODUCT_ID_INAPP5,
		StoreConfig.PRODUCT_ID_INAPP10,
		StoreConfig.PRODUCT_ID_INAPP30,
		StoreConfig.PRODUCT_ID_INAPP50,
		StoreConfig.PRODUCT_ID_INAPP100
	};

	/// <summary>
	/// The store, once initialization has succeeded; null until then.
	/// </summary>
	public static IStoreController StoreController { get; private set; }

	private static IExtensionProvider storeExtensions;
	private static bool initializing;

	void Start ()
	{
		if (!IsInitialized () && !initializing) {
			InitializePurchasing ();
		}
	}

	private void InitializePurchasing ()
	{
		initializing = true;
		// Building the config loads the in-app items from the database for GetInappItem.
		new StoreConfig ();
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		foreach (string productId in ProductList) {
			builder.AddProduct (productId, ProductType.Consumable);
		}
		UnityPurchasing.Initialize (this, builder);
	}

	public static bool IsInitialized ()
	{
		return StoreController != null && storeExtensions != null;
	}

	/// <summary>
	/// The database's in-app item for a product id, or null when the database has none.
	/// </summary>
	public static InappItem GetInappItem (string productId)
	{
		try {
			return StoreConfig.GetInappItem (productId);
		} catch (KeyNotFoundException) {
			return null;
		}
	}

	/// <summary>
	/// Starts buying a product. When the store is not ready or does not sell it, the purchase fails
	/// at once through InappManager.
	/// </summary>
	public static void Purchase (string productId)
	{
		if (!IsInitialized ()) {
			Debug.Log ("Purchase failed: the store is not initialized.");
			InappManager.InappFailOnStore ();
			return;
		}
		Product product = StoreController.products.WithID (productId);
		if (product == null || !product.availableToPurchase) {
			Debug.Log ("Purchase failed: product " + productId + " is not available.");
			InappManager.InappFailOnStore ();
			return;
		}
		StoreController.InitiatePurchase (product);
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		initializing = false;
		StoreController = controller;
		storeExtensions = extensions;
		Debug.Log ("In-app store initialized.");
	}

	public void OnInitializeFailed (InitializationFailureReason error)
	{
		initializing = false;
		Debug.Log ("In-app store initialization failed: " + error);
	}

	/// <summary>
	/// A paid purchase goes to the server for verification and reward; the store counts it as
	/// processed.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{
		Product product = e.purchasedProduct;
		InappManager.InappSuccessOnStore (product.transactionID, product.definition.id, product.receipt);
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log ("Purchase of " + (product == null ? "an unknown product" : product.definition.id) + " failed: " + failureReason);
		InappManager.InappFailOnStore ();
	}
}
