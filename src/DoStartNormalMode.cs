using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoStartNormalMode : CoroutineCommand {
	
	void Awake () 
	{
		Messenger.AddListener("DoStartNormalMode",StartExecute);
	}

    protected override IEnumerator Execute()
    {
        Messenger.Broadcast("DoReset");
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, GameController.Instance.currentMode.ToString());
        DelayedCaller.KillEvery();
        GameController.Instance.ui.DisBlock();

        GameController.Instance.currentMode = GameMode.Normal;
        GameController.Instance.currentState = GameState.Ready;

        GameController.Instance.ui.playUI.Alpha = 1f;

        GameController.Instance.ui.playUI.SetNormalMode();
        GameController.Instance.ui.coinUI.Alpha = 0f;

        GameController.Instance.ResetSnake();
        GameController.Instance.bar.AddSnake(GameController.Instance.PrimarySnake);

        GameController.Instance.hitMaterial.color = GameController.Instance.CurrentSkinData.skinColor;

        if (GameController.Instance.CurrentSkinTier==SkinTier.Tier2)
        {
            GameController.Instance.PrimarySnake.levelText.text = "3";
        }
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier3)
        {
            GameController.Instance.PrimarySnake.levelText.text = "5";
        }
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier4)
        {
            GameController.Instance.PrimarySnake.levelText.text = "5";
        }

        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier1)
        {
            GameController.Instance.ui.playUI.SetLevel(1);
            GameController.Instance.blockHolder.Reset(1);
        }
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier2)
        {
            GameController.Instance.ui.playUI.SetLevel(3);
            GameController.Instance.blockHolder.Reset(3);
        }
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier3)
        {
            GameController.Instance.ui.playUI.SetLevel(5);
            GameController.Instance.blockHolder.Reset(5);
        }
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier4)
        {
            GameController.Instance.ui.playUI.SetLevel(5);
            GameController.Instance.blockHolder.Reset(5);
        }

        yield return new WaitForSeconds(0.5f);

        GameController.Instance.ui.playUI.StartCount();
        GameController.Instance.bar.guide.SetActive(true);
        GameController.Instance.bar.currentState = Bar.BarState.Active;

        yield return new WaitForSeconds(3f);

        if (GameController.Instance.CurrentSkinTier==SkinTier.Tier2)
            GameController.Instance.SnakeLevel+= 2;
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier3)
        {
            GameController.Instance.SnakeLevel += 4;
        }
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier4)
        {
            GameController.Instance.SnakeLevel += 4;
        }


        GameController.Instance.currentState = GameState.Playing;
		GameController.Instance.soundManager.PlaySound("Shoot", 1f, 1f, false);
		GameController.Instance.PrimarySnake.transform.parent = null;
		GameController.Instance.PrimarySnake.Status = Snake.SnakeStatus.Active;
		GameController.Instance.PrimarySnake.Velocity = new Vector3(-1,6);
		GameController.Instance.bar.guide.SetActive(false);
		GameController.Instance.ui.playUI.dragGuide.Hide();
	}
}
