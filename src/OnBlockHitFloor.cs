/*
 * When a block reaches the floor, explodes every snake, stops tweens keyed to the block holder's
 * Y, plays the death sound with a camera shake, and broadcasts OnDied to start the game-over flow.
 */
using DG.Tweening;
using UnityEngine;

public class OnBlockHitFloor : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener("OnBlockHitFloor", Execute);
    }

    void Execute()
    {
        // 플로어에 닿은경우
        foreach (Snake snake in GameController.Instance.snakes)
        {
            snake.Explode();
        }

        DOTween.Kill(GameController.Instance.blockHolder.Y);

        GameController.Instance.soundManager.PlaySound("Die");
        GameController.Instance.gameCamera.Shake();

        Messenger.Broadcast("OnDied");
    }
}
