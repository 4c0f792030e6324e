/*
 * Inner receipt payload: the purchase json string and its signature.
 */
using UnityEngine;
using System;

[Serializable]
public class ReceiptPayLoad
{
	public string json = string.Empty;
	public string signature = string.Empty;
}
