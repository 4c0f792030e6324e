/*
 * Lives on the promo content prefab and receives the promo plugin's icon-and-title content string,
 * which it keeps as given and logs.
 */
using UnityEngine;

public class PromoteHTManager : MonoBehaviour
{
	public static PromoteHTManager Instances;

	public string adContent;

	void Awake()
	{
		Instances = this;
	}

	public void ParsingCallback(string adcontent)
	{
		adContent = adcontent;
		Debug.Log("[PromoteHTManager] Content : " + adcontent);
	}
}
