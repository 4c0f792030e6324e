/*
 * Handles a tap on a quick item offer. The item is earned by watching a rewarded video when the
 * button's free marker is showing, or is bought with coins otherwise; either way the offer closes
 * and ProcessItem applies the item. ProcessItem first ends any item effect still running, then
 * starts the new one with a timer of the item's base duration plus the duration upgrade. Its
 * delayed calls are owned by the bar or by this component, so the next item can cancel them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using GameAnalyticsSDK;
using GameAnalyticsSDK.Setup;

public class OnQuickItemClicked : MonoBehaviour
{
	private void Awake ()
	{
		Messenger.AddListener<QuickItemButton> ("OnQuickItemClicked", Execute);
	}

	private void Execute (QuickItemButton itemButton)
	{
		StartCoroutine (ExecuteCoroutine (itemButton));
	}

	private IEnumerator ExecuteCoroutine (QuickItemButton itemButton)
	{
		// The visible free marker selects the ad path; otherwise the price is taken from the coin
		// balance.
		if (itemButton.free.gameObject.activeSelf) {
			
			// Both callbacks are set before the video is requested, so either outcome restores
			// time scale and closes the offer; only success applies the item and resets the ad
			// counter.
			GameController.Instance.adsManager.OnAdsFailed = () => {
				GameController.Instance.timeScale = 1;

				DelayedCaller.DelayedCall (0.05f, () => {
					GameController.Instance.ui.quickItemUI.Hide ();
				}, false, true);
			};
			GameController.Instance.adsManager.OnAdsSucceed = () => {
				GameController.Instance.timeScale = 1;

				DelayedCaller.DelayedCall (0.05f, () => {
					GameController.Instance.ui.quickItemUI.Hide ();
					GameController.Instance.adsCounter = 0;

					GameAnalytics.NewDesignEvent ("ADS:QuickItemAds");

					ProcessItem (itemButton.itemType);
				}, false, true);
			};
			GameController.Instance.adsManager.ShowRewardedVideo ();
			
			// Waits 30 physics steps and then restores time scale anyway, so play resumes even if
			// neither ad callback has fired by then.
			for (int i = 0; i < 30; i++) {
				yield return new WaitForFixedUpdate ();
			}
			GameController.Instance.timeScale = 1;
		} else {
			GameController.Instance.Coin -= GameController.Instance.balanceData.quickItemPrice;
			GameAnalytics.NewResourceEvent (GAResourceFlowType.Sink, "Coin", GameController.Instance.balanceData.quickItemPrice, "QuickItem", itemButton.itemType.ToString ());
			GameController.Instance.timeScale = 1;
			DelayedCaller.DelayedCall (0.05f, () => {
				GameController.Instance.ui.quickItemUI.Hide ();
				ProcessItem (itemButton.itemType);
			}, false, true);
		}
	}

	public void ProcessItem (Item.ItemType itemType)
	{
		KHD.FlurryAnalytics.Instance.LogEvent ("QuickItem:" + itemType.ToString ());
		GameAnalytics.NewDesignEvent ("QuickItem:" + itemType.ToString ());
		Bar bar = GameController.Instance.bar;

		GameController.Instance.soundManager.PlaySound ("Item");
		GameController.Instance.effectManager.PlayEffect ("Sparkling", GameController.Instance.bar.transform.position);

		// Sound, effect and analytics fire in any state, but the item only takes effect while the
		// game is playing.
		if (GameController.Instance.currentState != GameState.Playing)
			return;

		// Cancels the revert timers of an earlier item, then clears its bar mode and fever. This
		// leaves a single item active and stops an old timer from ending the new one early.
		DelayedCaller.KillOf (bar);
		DelayedCaller.KillOf (this);

		bar.ClearItemMode ();
		foreach (Snake s in GameController.Instance.snakes)
			s.FeverMode = false;

		bar.Blink ();
		
		switch (itemType) {
		case Item.ItemType.Bar:
			DOTween.To (() => bar.Size, x => bar.Size = x, GameController.Instance.Data.barSize * GameController.Instance.balanceData.barWideRatio, 0.3f).
				SetEase (Ease.OutSine);

			// The (int) cast drops any fraction of the upgrade: a base of 10 with an upgrade of
			// 2.7 gives a timer of 12.
			GameController.Instance.ui.playUI.itemIndicator.SetTimer (GameController.Instance.balanceData.barItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade);

			DelayedCaller.DelayedCall (bar, GameController.Instance.balanceData.barItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade, () => {
				DOTween.To (() => bar.Size, x => bar.Size = x, GameController.Instance.Data.barSize, 0.3f).
					SetEase (Ease.InSine);
			});
			break;
		case Item.ItemType.Fever:
			foreach (Snake s in GameController.Instance.snakes) {
				s.FeverMode = true;
			}
			GameController.Instance.ui.playUI.itemIndicator.SetTimer (GameController.Instance.balanceData.feverItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade);

			DelayedCaller.DelayedCall (this, GameController.Instance.balanceData.feverItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade, () => {
				foreach (Snake s in GameController.Instance.snakes) {
					s.FeverMode = false;
				}
			}
			);
			break;
		case Item.ItemType.Shoot:
			GameController.Instance.bar.ShootMode = true;
			GameController.Instance.ui.playUI.itemIndicator.SetTimer (GameController.Instance.balanceData.shootItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade);
			DelayedCaller.DelayedCall (this, GameController.Instance.balanceData.shootItemDuration + (int)GameController.Instance.Data.itemDurationUpgrade, () => {
				GameController.Instance.bar.ShootMode = false;
			}
			);
			break;
		// Adds a snake with a random skin and starts no timer, although any earlier item has
		// already been ended above.
		case Item.ItemType.Snake:
			GameController.Instance.AddSnake (GameController.Instance.GetRandomSkinData ());
			break;
		}
	}
}
