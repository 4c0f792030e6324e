using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DoShowResult : MonoBehaviour {

    bool rewardButton;

	void Awake () 
	{
		Messenger.AddListener("DoShowResult",Execute);
	}

	void Execute () 
	{
        DelayedCaller.KillEvery();

		GameController.Instance.currentState = GameState.Result;
		GameController.Instance.Data.playCount++;

		GameController.Instance.socialManager.ReportScore(GameController.Instance.Score);

        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, GameController.Instance.currentMode.ToString(), GameController.Instance.Score);
        GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "Coin", GameController.Instance.EarnedCoin, "Gameplay", "Coin");
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("ScoreGroup:" + Mathf.Ceil(GameController.Instance.Score / 20f) * 20);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("PlayTime:" + GameController.Instance.currentMode.ToString(), GameController.Instance.ElapsedTime);

		if(GameController.Instance.Score<10)
			GameController.Instance.adsCounter+=0.5f;
		else if(GameController.Instance.Score<=30)
			GameController.Instance.adsCounter++;
		else
			GameController.Instance.adsCounter+=1.5f;

        if ((bool)GameController.Instance.Data.noads)
        {
            if (GameController.Instance.adsManager.GetRewardedVideoAvailable())
                GameController.Instance.ui.resultUI.ShowAdsButton();
            else
                GameController.Instance.ui.resultUI.ShowNoButton();
        }
        else
        {
            if (rewardButton)
            {
                if (GameController.Instance.adsManager.GetRewardedVideoAvailable())
                    GameController.Instance.ui.resultUI.ShowAdsButton();
                else
                    GameController.Instance.ui.resultUI.ShowNoadsButton();
            }
            else
            {
                GameController.Instance.ui.resultUI.ShowNoadsButton();
            }
        }
        

        rewardButton = !rewardButton;

        if (GameController.Instance.Score>=50
            && (int)GameController.Instance.Data.playCount>=5
            && GameController.Instance.adsCounter<3
            && !(bool)GameController.Instance.Data.rateShowed)
        {
            GameController.Instance.Data.rateShowed = true;
            
        }
        else if (GameController.Instance.adsCounter>=3)
        {

            if (!(bool)GameController.Instance.Data.noads)
            {
                if (GameController.Instance.adsManager.GetRewardedVideoAvailable())
                {
                    GameController.Instance.adsManager.OnAdsSucceed = null;
                    GameController.Instance.adsManager.OnAdsFailed = null;

                    GameController.Instance.adsManager.ShowInterstitial();

                    GameAnalyticsSDK.GameAnalytics.NewDesignEvent("ADS:ForceAds");
                }
            }

            GameController.Instance.adsCounter = 0f;
        }

		GameController.Instance.ui.playUI.Hide();
		GameController.Instance.ui.coinUI.Show();

        if(GameController.Instance.currentMode == GameMode.Normal)
        {
            if (GameController.Instance.Score > (int)GameController.Instance.Data.bestScore)
            {
                GameController.Instance.Data.bestScore = GameController.Instance.Score;

                GameController.Instance.ui.resultUI.ShowNormalResult(true);
            }
            else
            {
                GameController.Instance.ui.resultUI.ShowNormalResult(false);
            }
        }

		if(GameController.Instance.currentMode == GameMode.Challenge)
		{
			GameController.Instance.ui.challengeIconUI.Show();

			if(GameController.Instance.lastLevel >= GameController.Instance.challengeDataItem.goalLevel)
			{
				GameController.Instance.Data.challengeCleared ++;
				GameController.Instance.ui.resultUI.ShowChallengeResult(true);
				GameController.Instance.soundManager.PlaySound("Succeed", 1f, 1f, false);

				DelayedCaller.DelayedCall(0.8f,delegate 
				{
					GameController.Instance.ui.coinReceiverUI.Receive(GameController.Instance.challengeDataItem.bonusPrice);
				}, false, true);				
			}
			else
				GameController.Instance.ui.resultUI.ShowChallengeResult(false);
		}

        if (GameController.Instance.lastLevel>=5f && !(bool)GameController.Instance.Data.challengeUnlocked)
        {
            GameController.Instance.Data.challengeUnlocked = true;
            GameController.Instance.ui.challengeUnlockUI.Show();
        }

        GameController.Instance.dataManager.SavePlayerData();

		GameController.Instance.ui.DisBlock();


    }
}
