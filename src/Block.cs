using System;
using DG.Tweening;
using UnityEngine;

public class Block : MonoBehaviour
{
    public enum BlockType
    {
        SquareBlock,
        OctaBlock
    }

    public BlockType blockType;
    public SpriteRenderer spriteRenderer;
    public TextMesh lifeText;
    public BlockColorData blockColorData;

    [NonSerialized]
    public Action OnDestroyActions;

    int life;
    Material normalMaterial;

    void Awake()
    {
        normalMaterial = spriteRenderer.material;
    }

    public int Life
    {
        get { return life; }
        set
        {
            life = value;
            lifeText.text = value.ToString();
            spriteRenderer.color = blockColorData.GetColor(value);
        }
    }

    public void Hit(Vector2 contact, Vector3 velocity, int damage)
    {
        if (!gameObject.activeSelf)
            return;

        Life = Mathf.Max(0, life - damage);
        spriteRenderer.material = GameController.Instance.hitMaterial;
        DOVirtual.DelayedCall(0.05f, () => spriteRenderer.material = normalMaterial, false);

        if (life > 0)
            return;

        gameObject.SetActive(false);
        GameController.Instance.effectManager.PlayEffect("Destroy", transform.position);
        if (OnDestroyActions != null)
            OnDestroyActions();
        OnDestroyActions = null;
        Messenger.Broadcast<Block>("OnBlockDestroyed", this);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Snake snake = collision.gameObject.GetComponent<Snake>();
        if (snake != null)
            Messenger.Broadcast<Block, Snake, Vector2, Vector2>("OnBlockHitBySnake", this, snake, collision.contacts[0].point, collision.relativeVelocity);
    }
}
