/*
 * Outer receipt fields; Payload holds further JSON parsed as ReceiptPayLoad.
 */
using UnityEngine;

[System.Serializable]
public class ReceiptInformation 
{
	public string Store = string.Empty;
	public string TransactionID = string.Empty;
	public string Payload = string.Empty;
}
