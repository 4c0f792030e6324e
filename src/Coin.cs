using UnityEngine;

public class Coin : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        Snake snake = other.GetComponent<Snake>();
        if (snake != null)
            Messenger.Broadcast<Coin, Snake>("OnCoindHitBySnake", this, snake);
    }
}
