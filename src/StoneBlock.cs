using DG.Tweening;
using UnityEngine;

public class StoneBlock : MonoBehaviour
{
    public Transform holder;

    public void Hit(Vector2 contact, Vector3 velocity)
    {
        DOTween.Kill(holder, true);
        holder.localPosition = Vector3.zero;
        holder.DOLocalMove(velocity.normalized * 0.1f, 0.05f).SetLoops(2, LoopType.Yoyo);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Snake snake = collision.gameObject.GetComponent<Snake>();
        if (snake != null)
            Messenger.Broadcast<StoneBlock, Snake, Vector2, Vector2>("OnStoneBlockHitBySnake", this, snake, collision.contacts[0].point, collision.relativeVelocity);
    }
}
