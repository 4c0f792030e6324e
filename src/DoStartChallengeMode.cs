using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoStartChallengeMode : MonoBehaviour {
	
	void Awake () 
	{
		Messenger.AddListener<ChallengeDataItem>("DoStartChallengeMode", Execute);
	}

	public void Execute (ChallengeDataItem challengeDataItem) 
	{
		
		GameController.Instance.challengeDataItem = challengeDataItem;
		StartCoroutine(ExecuteCoroutine(challengeDataItem.startLevel));
	}

	IEnumerator ExecuteCoroutine (int level) 
	{
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, GameController.Instance.currentMode.ToString());
        DelayedCaller.KillEvery();
        


        GameController.Instance.ui.DisBlock ();

		GameController.Instance.ui.challengeIconUI.Hide();
		GameController.Instance.ui.homeUI.Alpha = 0f;
		GameController.Instance.ui.challengeUI.Alpha = 0f;

		GameController.Instance.currentMode = GameMode.Challenge;
		GameController.Instance.currentState = GameState.Ready;

		GameController.Instance.ui.playUI.Alpha = 1f;

		GameController.Instance.ui.playUI.SetChallengeMode();
		GameController.Instance.ui.coinUI.Alpha = 0f;

        GameController.Instance.ResetSnake();
        GameController.Instance.bar.AddSnake(GameController.Instance.PrimarySnake);

        GameController.Instance.hitMaterial.color = GameController.Instance.CurrentSkinData.skinColor;
		
		GameController.Instance.PrimarySnake.levelText.text = (GameController.Instance.PrimarySnake.Level+level-1).ToString();
		
		GameController.Instance.ui.playUI.SetLevel(level);
		GameController.Instance.blockHolder.Reset(level);

		yield return new WaitForSeconds(0.5f);

		GameController.Instance.ui.playUI.StartCount();
		GameController.Instance.bar.guide.SetActive(true);
        GameController.Instance.bar.currentState = Bar.BarState.Active;

        yield return new WaitForSeconds(3f);

		GameController.Instance.SnakeLevel+= level-1;
		GameController.Instance.currentState = GameState.Playing;
		GameController.Instance.soundManager.PlaySound("Shoot", 1f, 1f, false);
		GameController.Instance.PrimarySnake.transform.parent = null;
		GameController.Instance.PrimarySnake.Status = Snake.SnakeStatus.Active;
		GameController.Instance.PrimarySnake.Velocity = new Vector3(-1,6);
		GameController.Instance.bar.guide.SetActive(false);
		GameController.Instance.ui.playUI.dragGuide.Hide();
	}
}
