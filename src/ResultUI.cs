/*
 * Shows the end-of-round screen for both normal and challenge modes. Start wires each button
 * through GameController.Instance, and each handler first calls ui.Block. Share, noads, challenge,
 * lab and back unblock after a delay, the ad handler unblocks from the ads callbacks, and restart
 * and play instead broadcast Messenger events that restart play. Both Show*Result methods first
 * call HideAll, turn on only the widgets their case needs, then fade the panel in.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using GameAnalyticsSDK;

public class ResultUI : UIComponent
{
	public TextMeshProUGUI successText;
	public TextMeshProUGUI failedText;
	public TextMeshProUGUI nextText;
	public TextMeshProUGUI retryText;

	public TextMeshProUGUI bestScore;
	public TextMeshProUGUI newRecord;
	public TextMeshProUGUI currentScore;

	public UIButton shareButton;
	public UIButton playButton;
	public UIButton restartButton;
	public UIButton noadsButton;

	public UITextButton adsButton;
	public RectTransform squareBannerGuide;

	public ButtonHolder buttonHolder;

	public UIButton backButton;
	public ChallengeButton challengeButton;
	public LabButton labButton;

	public SnakeDisplayer snakeDisplayer;

	void Start()
	{
		// A zero-duration scale to zero hides these two buttons at once while leaving them active.
		buttonHolder.weiboButton.transform.DOScale (0f, 0f);
		buttonHolder.facebookButton.transform.DOScale (0f, 0f);
		buttonHolder.restoreButton.gameObject.SetActive (false);

		adsButton.OnButtonClicked = delegate {
			GameAnalytics.NewDesignEvent("ADS:RewardedAds");
			GameController.Instance.ui.Block();
			// The callbacks are reassigned on every click, replacing any earlier handler, and
			// before the video is requested, so they are in place when the ads manager reports
			// back.
			GameController.Instance.adsManager.OnAdsSucceed = delegate {
				// On success the ad button is disabled and both monetization buttons are hidden.
				// The ad counter is reset, and the reward is logged as a coin source and added to
				// Coin.
				adsButton.Enabled = false;
				ShowNoButton();
				GameController.Instance.adsCounter = 0f;
				GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "Coin", GameController.Instance.balanceData.adRewardCoin, "Reward", "Coin");
				GameController.Instance.Coin += GameController.Instance.balanceData.adRewardCoin;
				GameController.Instance.ui.DisBlock();
			};
			// A failed ad also disables the button, so it cannot be retried from this screen, and
			// input is unblocked.
			GameController.Instance.adsManager.OnAdsFailed = delegate {
				adsButton.Enabled = false;
				GameController.Instance.ui.DisBlock();
			};
			DelayedCaller.DelayedCall(0.5f, delegate {
				GameController.Instance.adsManager.ShowRewardedVideo();
			});
		};
		shareButton.OnButtonClicked = delegate {
			GameController.Instance.ui.Block();
			DelayedCaller.DelayedCall(0.5f, delegate {
				GameController.Instance.shareManager.ShareScreenShot("OMG!I scored " + GameController.Instance.Score + " points in #SnakeBricks ! Can you beat my score? " + GameController.Instance.socialManager.StoreLink);
			});
			DelayedCaller.DelayedCall(1.5f, delegate {
				GameController.Instance.ui.DisBlock();
			});
		};
		noadsButton.OnButtonClicked = delegate {
			GameController.Instance.ui.Block();
			DelayedCaller.DelayedCall(0.5f, delegate {
				// Buys the first entry of productDatas; input is unblocked in the same delayed
				// callback, right after PurchaseProduct returns.
				GameController.Instance.purchaseManager.PurchaseProduct(GameController.Instance.purchaseManager.productDatas[0]);
				GameController.Instance.ui.DisBlock();
			});
		};
		restartButton.OnButtonClicked = delegate {
			GameController.Instance.ui.Block();
			DelayedCaller.DelayedCall(0.2f, delegate {
				// DoReset is broadcast before the start event, so the new run begins from a reset
				// state; challenge mode replays the stored challengeDataItem.
				Messenger.Broadcast("DoReset");
				if (GameController.Instance.currentMode == GameMode.Normal) {
					Messenger.Broadcast("DoStartNormalMode");
				} else {
					Messenger.Broadcast<ChallengeDataItem>("DoStartChallengeMode", GameController.Instance.challengeDataItem);
				}
			});
		};
		playButton.OnButtonClicked = delegate {
			GameController.Instance.ui.Block();
			DelayedCaller.DelayedCall(0.2f, delegate {
				Messenger.Broadcast("DoReset");
				// challengeCleared is used as the index of the next challenge: with 2 cleared,
				// items[2], the third entry, is loaded.
				GameController.Instance.challengeDataItem = GameController.Instance.challengeData.items[(int)GameController.Instance.Data.challengeCleared];
				Messenger.Broadcast<ChallengeDataItem>("DoStartChallengeMode", GameController.Instance.challengeDataItem);
			});
		};
		challengeButton.OnButtonClicked = delegate {
			GameController.Instance.ui.Block();
			// The destination panel is shown first, and the result panel is swapped for home 0.5 s
			// later while input stays blocked.
			GameController.Instance.ui.challengeUI.Show();
			DelayedCaller.DelayedCall(0.5f, delegate {
				GameController.Instance.ui.resultUI.Hide();
				GameController.Instance.ui.homeUI.Show();
				GameController.Instance.ui.DisBlock();
			});
		};
		labButton.OnButtonClicked = delegate {
			GameController.Instance.ui.Block();
			GameController.Instance.ui.labUI.Show();
			DelayedCaller.DelayedCall(0.5f, delegate {
				GameController.Instance.ui.resultUI.Hide();
				GameController.Instance.ui.homeUI.Show();
				GameController.Instance.ui.DisBlock();
			});
		};
		// Runs the same sequence as the challenge button, opening challengeUI.
		backButton.OnButtonClicked = delegate {
			GameController.Instance.ui.Block();
			GameController.Instance.ui.challengeUI.Show();
			DelayedCaller.DelayedCall(0.5f, delegate {
				GameController.Instance.ui.resultUI.Hide();
				GameController.Instance.ui.homeUI.Show();
				GameController.Instance.ui.DisBlock();
			});
		};
	}

	public void ShowNoButton() {
		noadsButton.gameObject.SetActive (false);
		adsButton.gameObject.SetActive (false);
	}

	public void ShowNoadsButton() {
		noadsButton.gameObject.SetActive (true);
		adsButton.gameObject.SetActive (false);
	}

	/// <summary>
	/// Also re-enables the ad button, which both ad callbacks disable.
	/// </summary>
	public void ShowAdsButton() {
		noadsButton.gameObject.SetActive (false);
		adsButton.gameObject.SetActive (true);
		adsButton.Enabled = true;
	}

	public void ShowNormalResult(bool isNewRecord) {
		HideAll ();
		restartButton.gameObject.SetActive (true);
		shareButton.gameObject.SetActive (true);
		currentScore.gameObject.SetActive (true);
		if (isNewRecord) {
			newRecord.gameObject.SetActive (true);
			bestScore.gameObject.SetActive (false);
		} else {
			newRecord.gameObject.SetActive (false);
			bestScore.gameObject.SetActive (true);
		}
		// Both monetization buttons are re-enabled each round, whether or not they are visible.
		noadsButton.Enabled = true;
		adsButton.Enabled = true;
		bestScore.text = GameController.Instance.Data.bestScore.ToString ();
		currentScore.text = GameController.Instance.Score.ToString ();
		Fade (1f, 0.1f, 0f);
	}

	public void ShowChallengeResult(bool isSuccess) {
		HideAll ();
		if (isSuccess) {
			// On success the snake is shown at the challenge's goal level; on failure it is shown
			// at its start level.
			snakeDisplayer.Setup (GameController.Instance.challengeDataItem.goalLevel, GameController.Instance.CurrentSkinData);
			successText.gameObject.SetActive (true);
			nextText.gameObject.SetActive (true);
			playButton.gameObject.SetActive (true);
			// Once challengeCleared reaches items.Length (for example 10 cleared of 10 items),
			// there is no next challenge, so the next prompt and play button are turned off again.
			if ((int)GameController.Instance.Data.challengeCleared >= GameController.Instance.challengeData.items.Length) {
				nextText.gameObject.SetActive (false);
				playButton.gameObject.SetActive (false);
			}
		} else {
			snakeDisplayer.Setup (GameController.Instance.challengeDataItem.startLevel, GameController.Instance.CurrentSkinData);
			failedText.gameObject.SetActive (true);
			retryText.gameObject.SetActive (true);
			restartButton.gameObject.SetActive (true);
		}
		backButton.gameObject.SetActive (true);
		snakeDisplayer.gameObject.SetActive (true);
		Fade (1f, 0.1f, 0f);
	}

	/// <summary>
	/// Turns off every result widget except the monetization buttons, whose visibility is set by
	/// the Show*Button methods.
	/// </summary>
	void HideAll() {
		successText.gameObject.SetActive (false);
		failedText.gameObject.SetActive (false);
		nextText.gameObject.SetActive (false);
		retryText.gameObject.SetActive (false);
		playButton.gameObject.SetActive (false);
		restartButton.gameObject.SetActive (false);
		shareButton.gameObject.SetActive (false);
		currentScore.gameObject.SetActive (false);
		newRecord.gameObject.SetActive (false);
		bestScore.gameObject.SetActive (false);
		backButton.gameObject.SetActive (false);
		snakeDisplayer.gameObject.SetActive (false);
	}

	public override void Reset ()
	{
		// The label is rebuilt from balanceData each reset, so it follows the current
		// adRewardCoin.
		adsButton.text.text = "+" + GameController.Instance.balanceData.adRewardCoin;
		buttonHolder.Reset ();
	}
}
