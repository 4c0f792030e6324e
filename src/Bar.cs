using DG.Tweening;
using UnityEngine;

public class Bar : MonoBehaviour
{
    public enum BarState
    {
        Active,
        Inactive
    }

    public BarState currentState = BarState.Inactive;
    public GameObject guide;
    public SpriteRenderer spriteRenderer;
    public float width = 2f;
    public float snakeOffset = 0.5f;

    bool shootMode;
    float shootTimer;
    Tween blinkTween;

    public float X
    {
        get { return transform.localPosition.x; }
        set { transform.localPosition = new Vector3(value, transform.localPosition.y, transform.localPosition.z); }
    }

    public float Size
    {
        get { return spriteRenderer.transform.localScale.x; }
        set
        {
            Vector3 scale = spriteRenderer.transform.localScale;
            spriteRenderer.transform.localScale = new Vector3(value, scale.y, scale.z);
        }
    }

    public float HalfWidth => width * Size * 0.5f;

    public Sprite BarSprite { set { spriteRenderer.sprite = value; } }

    public bool ShootMode
    {
        get { return shootMode; }
        set { shootMode = value; shootTimer = 0f; }
    }

    public void AddSnake(Snake snake)
    {
        snake.transform.SetParent(transform);
        snake.SetPosition(transform.position + Vector3.up * snakeOffset);
        snake.Status = Snake.SnakeStatus.Hold;
    }

    public void Blink()
    {
        if (blinkTween != null) blinkTween.Kill();
        spriteRenderer.color = Color.white;
        blinkTween = DOTween.To(() => spriteRenderer.color.a, a => spriteRenderer.color = new Color(1f, 1f, 1f, a), 0.2f, 0.1f)
            .SetLoops(6, LoopType.Yoyo);
    }

    public void ClearItemMode()
    {
        if (blinkTween != null) blinkTween.Kill();
        spriteRenderer.color = Color.white;
        Size = GameController.Instance.Data.barSize;
        ShootMode = false;
    }

    public void Reset()
    {
        ClearItemMode();
        X = 0f;
        guide.SetActive(false);
        currentState = BarState.Inactive;
    }

    void Update()
    {
        int perMinute = GameController.Instance.Data.missilePerMinute;
        if (!shootMode || perMinute <= 0 || GameController.Instance.currentState != GameState.Playing)
            return;

        shootTimer += Time.deltaTime;
        if (shootTimer < 60f / perMinute)
            return;
        shootTimer -= 60f / perMinute;
        Shoot();
    }

    void Shoot()
    {
        float reach = GameController.Instance.blockHolder.spacing * 0.5f;
        Block target = null;
        foreach (Block block in GameController.Instance.blockHolder.blocks)
        {
            Vector3 p = block.transform.position;
            if (!block.gameObject.activeSelf || p.y <= transform.position.y || Mathf.Abs(p.x - transform.position.x) > reach)
                continue;
            if (target == null || p.y < target.transform.position.y)
                target = block;
        }
        if (target != null)
            target.Hit(target.transform.position - Vector3.up * reach, Vector3.up, 1 + GameController.Instance.Data.shootPowerUpgrade);
    }
}
