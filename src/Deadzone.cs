using UnityEngine;

public class Deadzone : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        Reach(other.GetComponent<Snake>());
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Reach(collision.gameObject.GetComponent<Snake>());
    }

    void Reach(Snake snake)
    {
        if (snake != null)
            Messenger.Broadcast<Snake>("OnDeadzoneHitBySnake", snake);
    }
}
