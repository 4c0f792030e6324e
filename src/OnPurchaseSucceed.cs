/*
 * Handles a completed store purchase. Products whose ownership flag is already set are skipped.
 * Otherwise the sale is reported to GameAnalytics, AppsFlyer and Flurry, a type-specific message
 * is broadcast for the no-ads, coin or snake-pack handler, and player data is saved.
 */
using GameAnalyticsSDK;
using KHD;
using System;
using System.Collections.Generic;
using UnityEngine;

public class OnPurchaseSucceed : MonoBehaviour
{
    /// <summary>
    /// These values must match the names the receiving handlers register, including the spelling of
    /// the coin message.
    /// </summary>
    public const string ON_NOADS_PURCHASED = "OnNoadsPurchased";
    public const string ON_SNAKEPACK_PURCHASED = "OnSnakePackPurchased";
    public const string ON_COIN_PURCHASED = "OnCoinPurhased";

    void Awake()
    {
        Messenger.AddListener<ProductData>("OnPurchaseSucceed", Execute);
    }

    void Execute(ProductData productData)
    {
        if (productData.ProductID == "snakebs_noads" && GameController.Instance.Data.noads)
        {
            return;
        }

        // Product ids numbered from 1 map to pack flags numbered from 0.
        if (productData.ProductID == "snakebs_pack_1" && GameController.Instance.Data.snakePack0Purchased)
        {
            return;
        }

        if (productData.ProductID == "snakebs_pack_2" && GameController.Instance.Data.snakePack1Purchased)
        {
            return;
        }

        if (productData.ProductID == "snakebs_pack_3" && GameController.Instance.Data.snakePack2Purchased)
        {
            return;
        }

        // Only the lengths of the receipt and signature are logged, 0 when null.
        Debug.Log("[OnPurchaseSucceed] Receipt Payload length : " + (productData.receiptPayload == null ? 0 : productData.receiptPayload.Length));
        Debug.Log("[OnPurchaseSucceed] signature length : " + (productData.signature == null ? 0 : productData.signature.Length));

        // The price goes to GameAnalytics in minor units as localizedPrice * 100; for example,
        // 1.99 becomes 199.
        GameAnalytics.NewBusinessEventGooglePlay(productData.currencyCode, MathUtils.ToInt(productData.localizedPrice * 100), productData.name, productData.appstoreID, "Game", productData.receiptPayload, productData.signature);
        GameAnalytics.NewDesignEvent("Purchase:" + productData.name);

        Dictionary<string, string> eventValues = new Dictionary<string, string>();

        eventValues.Add("af_content_id", productData.ProductID);
        eventValues.Add("af_revenue", productData.localizedPrice.ToString());
        eventValues.Add("af_quantity", "1");
        eventValues.Add("af_currency", productData.currencyCode);

        AppsFlyer.trackRichEvent("af_purchase", eventValues);

        System.Random rand = new System.Random();

        // The transaction id is the device identifier with a random number appended, so repeated
        // purchases on one device mostly get distinct ids.
        FlurryAnalyticsAndroid.LogPayment(productData.name, productData.ProductID, 1,
                                        productData.localizedPrice, productData.currencyCode, SystemInfo.deviceUniqueIdentifier + rand.Next(),
                                        null);

        // type decides the follow-up message, and value carries the coin amount or the pack index.
        // A type matching none of the three sends nothing.
        if (productData.type == "noads")
        {
            Messenger.Broadcast(ON_NOADS_PURCHASED);
        }
        if (productData.type == "coin")
        {
            Messenger.Broadcast(ON_COIN_PURCHASED, productData.value);
        }
        if (productData.type == "snakepack")
        {
            Messenger.Broadcast(ON_SNAKEPACK_PURCHASED, productData.value);
        }

        GameController.Instance.dataManager.SavePlayerData();
    }
}
