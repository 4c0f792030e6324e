using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoContinueGame : MonoBehaviour {

	void Awake () 
	{
		Messenger.AddListener("DoContinueGame",Execute);
	}

	public void Execute () 
	{
		GameController.Instance.adsManager.OnAdsSucceed = delegate
		{
            StartCoroutine(ContinueGame());
		};

		GameController.Instance.adsManager.OnAdsFailed = delegate
		{
			Messenger.Broadcast(ContinueUI.ON_CONTINUE_CLOSE_CLICKED);
		};

		GameController.Instance.adsManager.ShowRewardedVideo();
	}

    IEnumerator ContinueGame()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Continue");
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("ADS:ContinueAds");
        DelayedCaller.KillEvery();

        GameController.Instance.continued = true;

        GameController.Instance.adsCounter = 0;
        GameController.Instance.ui.Block();
        GameController.Instance.ui.continueUI.Hide();
        GameController.Instance.ui.continueUI.Alpha = 0f;
        yield return new WaitForSeconds(0.5f);

        GameController.Instance.currentState = GameState.Ready;

        GameController.Instance.ResetSnake();
        GameController.Instance.bar.AddSnake(GameController.Instance.PrimarySnake);
        GameController.Instance.PrimarySnake.levelText.text = GameController.Instance.lastLevel.ToString();

        yield return new WaitForSeconds(0.5f);

        GameController.Instance.ui.DisBlock();
        GameController.Instance.ui.playUI.StartCount();
        GameController.Instance.bar.guide.SetActive(true);
        GameController.Instance.bar.currentState = Bar.BarState.Active;

        yield return new WaitForSeconds(3f);

        GameController.Instance.SnakeLevel = GameController.Instance.lastLevel;
        GameController.Instance.currentState = GameState.Playing;
        GameController.Instance.ui.DisBlock();
        GameController.Instance.soundManager.PlaySound("Shoot", 1f, 1f, false);

        GameController.Instance.PrimarySnake.transform.parent = null;
        GameController.Instance.PrimarySnake.Status = Snake.SnakeStatus.Active;
        GameController.Instance.PrimarySnake.Velocity = new Vector3(-1, 6);
        GameController.Instance.bar.guide.SetActive(false);
    }
}
