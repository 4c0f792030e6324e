/*
 * Starts a round when the "DoStartGame" message arrives. It clears delayed calls, sets up the UI,
 * snake, bar and blocks for the current skin tier, then waits half a second before showing the
 * countdown and guide. After three more seconds it releases the snake into play.
 */
using System.Collections;
using UnityEngine;
public class DoStartGame : CoroutineCommand
{
    // Use this for initialization
    void Awake()
    {
        Messenger.AddListener("DoStartGame", StartExecute);
    }
    protected override IEnumerator Execute()
    {
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start, "Game");
        DelayedCaller.KillEvery ();
        GameController.Instance.currentState = GameState.Ready;
        GameController.Instance.ui.playUI.Alpha = 1;
        GameController.Instance.ui.coinUI.Alpha = 0;
        GameController.Instance.CreateSnake();
        GameController.Instance.bar.AddSnake(GameController.Instance.PrimarySnake);
        GameController.Instance.hitMaterial.color = GameController.Instance.CurrentSkinData.skinColor;
        // Tier1 starts at level 1, Tier2 at 3 and Tier3 at 5, and the same number goes to
        // blockHolder.Reset; any other tier skips both calls.
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier1) {
            GameController.Instance.ui.playUI.SetLevel (1);
            GameController.Instance.blockHolder.Reset (1);
        }
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier2) {
            GameController.Instance.ui.playUI.SetLevel (3);
            GameController.Instance.blockHolder.Reset (3);
        }
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier3) {
            GameController.Instance.ui.playUI.SetLevel (5);
            GameController.Instance.blockHolder.Reset (5);
        }
        // Timing: the countdown starts 0.5 s after Execute begins and play starts at 3.5 s.
        yield return new WaitForSeconds(0.5f);
        GameController.Instance.ui.playUI.StartCount ();
        GameController.Instance.bar.guide.SetActive(true);
        GameController.Instance.bar.currentState = Bar.BarState.Active;

        yield return new WaitForSeconds(3f);
        // After the countdown Tier2 adds 2 to SnakeLevel and Tier3 adds 4; Tier1 adds nothing.
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier2) {
            GameController.Instance.SnakeLevel += 2;

        }
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier3) {
            GameController.Instance.SnakeLevel += 4;
        }

        GameController.Instance.currentState = GameState.Playing;
        GameController.Instance.ui.DisBlock();
        GameController.Instance.soundManager.PlaySound("Shoot");

        // Detaching the snake lets it move freely once Active, launched with velocity (-1, 6, 0).
        GameController.Instance.PrimarySnake.transform.parent = null;
        GameController.Instance.PrimarySnake.Status = Snake.SnakeStatus.Active;
        GameController.Instance.PrimarySnake.Velocity = new Vector3(-1, 6);

        GameController.Instance.bar.guide.SetActive(false);
        GameController.Instance.ui.playUI.dragGuide.Hide ();
    }
}
