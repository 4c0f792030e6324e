/*
 * Serializable shapes for validation server replies: a result with validity, status and message,
 * plus per-purchase records.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class JSONValidationPurchaseData
{
	public string bundleId;
	public string orderId;
	public string transactionId;
	public string productId;
	public string purchaseDate;
	public string quantity;
	public string expirationDate;
}

[Serializable]
public class JSONValidationResultData
{
	public string productId;
	public bool valid;
	public int status;
	public string message;
	public List<JSONValidationPurchaseData> purchaseData;
}
