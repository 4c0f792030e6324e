/*
 * Watching a rewarded video from the shop grants shopAdRewardCoin coins: input is blocked, both ad
 * callbacks are set, and the video is requested half a second later.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using GameAnalyticsSDK;
using GameAnalyticsSDK.Setup;

public class OnShopAdsClicked : MonoBehaviour
{
	private void Awake ()
	{
		Messenger.AddListener ("OnShopAdsClicked", Execute);
	}

	private void Execute ()
	{
		GameController.Instance.ui.Block ();
		// On success the coins are added and saved before input is released; on failure input is
		// simply released, so either outcome unblocks the UI.
		GameController.Instance.adsManager.OnAdsSucceed = () => {
			GameAnalytics.NewResourceEvent (GAResourceFlowType.Source, "Coin", GameController.Instance.balanceData.shopAdRewardCoin, "Reward", "Coin");
			GameAnalytics.NewDesignEvent ("ADS:RewardedAds");

			GameController.Instance.Coin += GameController.Instance.balanceData.shopAdRewardCoin;
			GameController.Instance.dataManager.SavePlayerData ();
			GameController.Instance.ui.DisBlock ();
		};
		GameController.Instance.adsManager.OnAdsFailed = () => {
			GameController.Instance.ui.DisBlock ();
		};
		DelayedCaller.DelayedCall (0.5f, () => {
			GameController.Instance.adsManager.ShowRewardedVideo ();
		});
	}
}
