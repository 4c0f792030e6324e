/*
 * Removes a snake that entered the dead zone: the snake is held, exploded, destroyed and dropped
 * from the snake list, with sound and a camera shake. OnDied fires only once the list is empty.
 */
using DG.Tweening;
using UnityEngine;

public class OnDeadzoneHitBySnake : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener<Snake>("OnDeadzoneHitBySnake", Execute);
    }

    void Execute(Snake snake)
    {
        snake.Status = Snake.SnakeStatus.Hold;
        snake.Explode();

        GameController.Instance.soundManager.PlaySound("Die");
        GameController.Instance.gameCamera.Shake();

        GameObject.Destroy(snake.gameObject);

        GameController.Instance.snakes.Remove(snake);

        if (GameController.Instance.snakes.Count == 0)
        {
            Messenger.Broadcast("OnDied");
        }
    }
}
