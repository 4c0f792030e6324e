/*
 * Shows the sprite only while GameController's Data.noads is true.
 */
using UnityEngine;

public class UnderTitle : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;

    private void Update()
    {
        spriteRenderer.enabled = GameController.Instance.Data.noads;
    }
}
