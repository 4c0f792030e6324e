/*
 * Credits coins bought in the store, reports them to GameAnalytics as a purchase source and saves
 * player data right away. It runs on the coin message that OnPurchaseSucceed broadcasts.
 */
using GameAnalyticsSDK;
using UnityEngine;

public class OnCoinPurchased : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener<int>("OnCoinPurhased", Execute);
    }

    void Execute(int value)
    {
        GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "Coin", value, "Purchase", "Purchase");

        GameController.Instance.Coin += value;
        GameController.Instance.dataManager.SavePlayerData();
    }
}
