/*
 * Starts the game-over flow: cancels delayed calls, marks the state Died, clears bar items, hides
 * quick items and blocks input. Half a second later it shows either the continue offer or the
 * results.
 */
using DG.Tweening;
using UnityEngine;

public class OnDied : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener("OnDied", Execute);
    }

    void Execute()
    {
        DelayedCaller.KillEvery();

        GameController.Instance.currentState = GameState.Died;
            
        GameController.Instance.bar.ClearItemMode();
        GameController.Instance.ui.quickItemUI.Hide();

        GameController.Instance.ui.Block();

        // Scheduled after KillEvery above, which would otherwise cancel it.
        DelayedCaller.DelayedCall(0.5f, () =>
        {
            // The continue screen is offered only while continued is false and a rewarded video is
            // ready; otherwise the result screen is requested.
            if (!GameController.Instance.continued && GameController.Instance.adsManager.GetRewardedVideoAvailable())
            {
                Messenger.Broadcast("DoShowContinue");
            }
            else
            {
                // UI 에게 명령
                Messenger.Broadcast("DoShowResult");
            }           
        });
    }
}
