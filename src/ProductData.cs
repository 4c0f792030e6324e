using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// A ScriptableObject Containing product information used to initialize UnityIAP.
/// </summary>
[Serializable]
[CreateAssetMenu(fileName = "ProductData" ,menuName = "Data/ProductData")]
public class ProductData : ScriptableObject
{
	#region Data

	/// <summary>
	/// The name of the product for use by game developers
	/// </summary>
	public string name = string.Empty;

	/// <summary>
	/// Mile/Gem/Gold...
	/// </summary>
	public int value;

	/// <summary>
	/// Product ID that works on an App Store (If you're to publish on iTunes)
	/// </summary>
	public string appstoreID = string.Empty;

	/// <summary>
	/// Product ID that works on a Google Play Store (If you're to publish on android)
	/// </summary>
	public string playstoreID = string.Empty;

	/// <summary>
	/// Key for Our server. This values will be sent to our server to notice which product id type your player bought.
	/// usually we're using it as CoinxxxNamexxx or Coin_xxx_Namexxx
	/// Coinx20Namex2 means player bought 20xCoin2
	/// </summary>
	public string type = string.Empty;
	
	public ProductType productType;

	/// <summary>
	/// The localized price string that is returned from the UnityPurchasing system, post initialisation.
	/// </summary>
	[NonSerialized]
	public float localizedPrice;

	/// <summary>
	///  The receipt string that is returned from the UnityPurchasing system, post initialisation.
	/// </summary>
	[NonSerialized]
	public string receipt = string.Empty;

	/// <summary>
	///  The receipt payload that is returned from the UnityPurchasing system, post initialisation.
	/// </summary>
	[NonSerialized]
	public string receiptPayload = string.Empty;

	/// <summary>
	///  The purchase signature that is returned from the UnityPurchasing system, post initialisation.
	/// </summary>
	[NonSerialized]
	public string signature = string.Empty;

	/// <summary>
	/// The Currency Code that is returned from the UnityPurchasing system, post initialisation.
	/// </summary>
	[NonSerialized]
	public string currencyCode = string.Empty;

	/// <summary>
	/// The localized price string that is returned from the UnityPurchasing system, post initialisation.
	/// </summary>
	[NonSerialized]
	public string localizedPriceString = string.Empty;

	#endregion

	#region Computed Properties
	/// <summary>
	/// Get the Product ID to use for purchases on the current device. 
	/// Returns the playstoreID.
	/// </summary>
	/// <value>The product I.</value>
	public string ProductID {
		get {			
			return playstoreID;
		} 	
	}
	#endregion


}
