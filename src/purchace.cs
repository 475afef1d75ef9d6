using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener that registers four consumable coin packs and credits coinkey when the store
/// reports a purchase.
/// </summary>
public class purchace : MonoBehaviour, IStoreListener {

	public static string PRODUCT_500_COIN = "coin500";
	public static string PRODUCT_1000_coin = "coin1000";
	public static string PRODUCT_5000_coin= "coin5000";
	public static string PRODUCT_10000_coin = "coin10000";

	/// <summary>
	/// Static, so the controller outlives scene reloads, and a later instance's Start skips
	/// initialization.
	/// </summary>
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;

	void Start() {
		// If we haven't set up the Unity Purchasing reference
		if (m_StoreController == null)
		{
			// Begin to configure our connection to Purchasing
			InitializePurchasing();
		}
	}

	public void InitializePurchasing() {
		// If we have already connected to Purchasing ...
		if (IsInitialized())
		{
			// ... we are done here.
			return;
		}

		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// These ids must match the store's product ids and the strings the iapmaneger classes
		// switch on.
		builder.AddProduct(PRODUCT_500_COIN, ProductType.Consumable);
		builder.AddProduct(PRODUCT_1000_coin, ProductType.Consumable);
		builder.AddProduct(PRODUCT_5000_coin, ProductType.Consumable);
        builder.AddProduct(PRODUCT_10000_coin, ProductType.Consumable);
		
		// Initialization is asynchronous. Buying before OnInitialized runs only logs "Not
		// initialized".
		UnityPurchasing.Initialize(this, builder);
	}


	private bool IsInitialized()
	{
		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}


	/// <summary>
	/// The Buy methods are button entry points. Each one only starts a purchase, and coins arrive
	/// later in ProcessPurchase.
	/// </summary>
	public void Buy500coin()
	{
		BuyProductID(PRODUCT_500_COIN);
	}

	public void Buy1000coin()
	{
		BuyProductID(PRODUCT_1000_coin);
	}

	public void Buy5000coin()
	{
		BuyProductID(PRODUCT_5000_coin);
	}

	public void Buy10000coin()
	{
		BuyProductID(PRODUCT_10000_coin);
	}
	
	
	void BuyProductID(string productId)
	{
		// If Purchasing has been initialized ...
		if (IsInitialized())
		{
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			Product product = m_StoreController.products.WithID(productId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				Debug.Log (string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
				// asynchronously.
				m_StoreController.InitiatePurchase(product);
			}
			// Otherwise ...
			else
			{
				// ... report the problem with buying the product.
				Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		// Otherwise ...
		else
		{
			// ... report the fact Purchasing has not succeeded initializing yet.
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	/// <summary>
	/// Both references must be set before IsInitialized reports true.
	/// </summary>
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	
	/// <summary>
	/// Coins are credited locally in PlayerPrefs before the store is told the purchase is finished.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{


		// Ordinal comparison means ids must match exactly, including case.
		if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_500_COIN, StringComparison.Ordinal))
		{
			int numberCoin = PlayerPrefs.GetInt("coinkey");
			numberCoin += 500;
			PlayerPrefs.SetInt("coinkey", numberCoin);
		}else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1000_coin, StringComparison.Ordinal))
		{
			
			int numberCoin = PlayerPrefs.GetInt("coinkey");
			numberCoin += 1000;
			PlayerPrefs.SetInt("coinkey", numberCoin);
		}else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5000_coin, StringComparison.Ordinal))
		{
			
			int numberCoin = PlayerPrefs.GetInt("coinkey");
			numberCoin += 5000;
			PlayerPrefs.SetInt("coinkey", numberCoin);
		}else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_10000_coin, StringComparison.Ordinal))
		{
			
			int numberCoin = PlayerPrefs.GetInt("coinkey");
			numberCoin += 10000;
			PlayerPrefs.SetInt("coinkey", numberCoin);
		}
		// Or ... an unknown product has been purchased by this user.
		else 
		{
			// Unrecognized ids are only logged, yet still returned as Complete, so the store
			// finishes them as well.
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}
		
		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}


	/// <summary>
	/// Logs only. No coins change when a purchase fails.
	/// </summary>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
