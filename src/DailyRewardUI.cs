/*
 * Daily reward panel with five day tiles, a close button and a rewarded-ad button. Awake fills
 * tile labels and coin amounts and wires the ad flow. Active marks which days are taken and which
 * tile shows a countdown. Show and Hide slide the holder from above with a fade, and
 * PlayCoinAnimation flies a coin burst from a tile toward the top of the screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class DailyRewardUI : UIComponent
{
	public Transform holder;
	public UIButton closeButton;
	public ParticleSystem coinEmitter;
	public UITextButton adsButton;
	public RewardItem[] rewardItems;

	public Action OnCloseClicked;
	public Action OnAdsRewarded;

	public override void Reset()
	{
		// The close callback runs before Hide, so listeners act while the panel is still animating
		// out.
		closeButton.OnButtonClicked = () => {
			if (OnCloseClicked != null)
				OnCloseClicked();
			Hide();
		};
	}

	private void Awake()
	{
		// Tiles are numbered 1 to 5; coin amounts come from dailyRewardsCoin for the first four
		// tiles.
		rewardItems[0].Number = 1;
		rewardItems[1].Number = 2;
		rewardItems[2].Number = 3;
		rewardItems[3].Number = 4;
		rewardItems[4].Number = 5;
		rewardItems [0].Reward = GameController.Instance.balanceData.dailyRewardsCoin [0];
		rewardItems [1].Reward = GameController.Instance.balanceData.dailyRewardsCoin [1];
		rewardItems [2].Reward = GameController.Instance.balanceData.dailyRewardsCoin [2];
		rewardItems [3].Reward = GameController.Instance.balanceData.dailyRewardsCoin [3];

		coinEmitter.EnableEmission(false);

		adsButton.text.text = "+" + GameController.Instance.balanceData.dailyRewardAdCoin;
		// If no video is ready, nothing happens. Otherwise input is blocked, both result callbacks
		// are set, and the video starts 0.5 s later. Success logs analytics, credits
		// dailyRewardAdCoin, hides the ad button, unblocks, fires OnAdsRewarded and hides the
		// panel. Failure only hides the ad button and unblocks.
		adsButton.OnButtonClicked = () => {
			if (!GameController.Instance.adsManager.GetRewardedVideoAvailable())
				return;
			GameController.Instance.ui.Block();
			GameController.Instance.adsManager.OnAdsSucceed = () => {
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent("ADS:RewardedAds");
				adsButton.gameObject.SetActive(false);
				GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "Coin", GameController.Instance.balanceData.dailyRewardAdCoin, "Reward", "Coin");
				GameController.Instance.Coin += GameController.Instance.balanceData.dailyRewardAdCoin;
				GameController.Instance.ui.DisBlock();
				if (OnAdsRewarded != null)
					OnAdsRewarded();
				Hide();
			};
			GameController.Instance.adsManager.OnAdsFailed = () => {
				adsButton.gameObject.SetActive(false);
				GameController.Instance.ui.DisBlock();
			};
			DelayedCaller.DelayedCall(0.5f, () => {
				GameController.Instance.adsManager.ShowRewardedVideo();
			});
		};
	}

	/// <summary>
	/// Takes the index of today's tile. With value 2, tiles 0 and 1 are received and dimmed, tile 2
	/// is received and bright, and tiles 3 and 4 are unreceived and dimmed, with tile 3 showing a
	/// countdown. Every tile's dateTime is set to now, so the countdown runs 24 hours from this
	/// assignment.
	/// </summary>
	public int Active
	{
		set
		{
			for (int i = 0; i < 5; i++)
			{
				rewardItems[i].dateTime = UnbiasedTime.Instance.Now();
				rewardItems[i].Received = GameController.Instance.Data.dailyRewarded[i] != (ObscuredString)string.Empty;

				if (i < value)
				{
					rewardItems[i].Received = true;
					rewardItems[i].Active = false;
				}
				if (i == value)
				{
					rewardItems[i].Received = true;
					rewardItems[i].Active = true;
				}
				if (i > value)
				{
					rewardItems[i].Received = false;
					rewardItems[i].Active = false;
					if (i == value + 1)
						rewardItems[i].ShowTime = true;
				}
			}
		}
	}

	public void PlayCoinAnimation(int itemNum)
	{
		coinEmitter.EnableEmission(true);

		// The burst starts at the tile's x and y, with z fixed at -10.
		coinEmitter.transform.position = new Vector3(rewardItems[itemNum].transform.position.x, rewardItems[itemNum].transform.position.y, -10);

		// The local target (461, 884) is reached in 0.7 s, and then emission stops.
		coinEmitter.transform.DOLocalMove(new Vector3(461, 884, -10), 0.7f).SetEase(Ease.InSine).OnComplete(() =>{
			coinEmitter.EnableEmission(false);
		});
	}

	public override void Show()
	{
		gameObject.SetActive(true);
		Fade(1f, 0.25f);

		// The holder starts 600 units up and drops to 223 with an overshoot.
		holder.transform.localPosition = new Vector2(0, 600);
		holder.transform.DOLocalMoveY(223, 0.5f).SetEase(Ease.OutBack);
	}

	public override void Hide()
	{
		Fade(0f, 0.25f, 0.25f);

		holder.transform.DOLocalMoveY(600, 0.5f).SetEase(Ease.InBack);
	}
}
