/*
 * Buys a random skin roll from the shop at the current tier price, or beeps the coin display when
 * the balance is below that price.
 */
using UnityEngine;
using DG.Tweening;
using GameAnalyticsSDK;
using GameAnalyticsSDK.Setup;

public class OnShopBuyClicked : MonoBehaviour
{
	private void Awake ()
	{
		Messenger.AddListener ("OnShopBuyClicked", Execute);
	}

	private void Execute ()
	{
		if(GameController.Instance.Coin < GameController.Instance.ui.shopUI.CurrentTierPrice){
			GameController.Instance.ui.coinUI.Beep();
			return;
		}

		GameAnalytics.NewResourceEvent (GAResourceFlowType.Sink, "Coin", GameController.Instance.ui.shopUI.CurrentTierPrice, "Skin", "Skin");
		GameController.Instance.Coin -= GameController.Instance.ui.shopUI.CurrentTierPrice;
		// Input is blocked while the skin popup rolls and is released by the delayed call after 2;
		// when the roll ends, the won skin is broadcast as unlocked.
		GameController.Instance.ui.Block ();
		GameController.Instance.ui.skinPopupUI.Show ();
		
		GameController.Instance.ui.skinPopupUI.OnRollFinished = (SkinData skinData) => {
			Messenger.Broadcast<SkinData> (SkinPopupUI.ON_SKIN_UNLOCKED, skinData);
		};
		DelayedCaller.DelayedCall (2, GameController.Instance.ui.DisBlock);
	}
}
