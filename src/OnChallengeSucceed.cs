/*
 * Ends a level as a win. It cancels pending delayed calls, marks the state Died, clears bar items,
 * blocks input and shows the success banner. Snakes are frozen, and every Block, StoneBlock, Coin
 * and Upgrade in the scene is deactivated, with a destroy effect only for Block. Two seconds later
 * the snakes are destroyed and the result screen is requested.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class OnChallengeSucceed : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener("OnChallengeSucceed", Execute);
    }

    void Execute()
    {
        DelayedCaller.KillEvery();

        GameController.Instance.currentState = GameState.Died;

        GameController.Instance.bar.ClearItemMode();
        GameController.Instance.ui.Block();
        GameController.Instance.ui.playUI.ShowSuccess();

        GameController.Instance.soundManager.PlaySound("Die");

        foreach (Snake snake in GameController.Instance.snakes)
        {
            snake.Status = Snake.SnakeStatus.Freeze;
        }
        
        foreach (Block block in GameObject.FindObjectsOfType<Block>())
        {
            block.gameObject.SetActive(false);
            GameController.Instance.effectManager.PlayEffect("Destroy", block.transform.position);
        }
        foreach (StoneBlock block in GameObject.FindObjectsOfType<StoneBlock>())
        {
            block.gameObject.SetActive(false);
        }

        foreach (Coin coin in GameObject.FindObjectsOfType<Coin>())
        {
            coin.gameObject.SetActive(false);
        }

        foreach (Upgrade upgrade in GameObject.FindObjectsOfType<Upgrade>())
        {
            upgrade.gameObject.SetActive(false);
        }

        // This call must stay after the KillEvery above, which would otherwise cancel it.
        DelayedCaller.DelayedCall(2f, () =>
        {
            foreach (Snake snake in GameController.Instance.snakes)
            {
                Destroy(snake.gameObject);
            }

            // The list is replaced with an empty one so it no longer holds the destroyed snakes.
            GameController.Instance.snakes = new List<Snake>();

            // UI 에게 명령
            Messenger.Broadcast("DoShowResult");
        }, false, true);
    }        
}
