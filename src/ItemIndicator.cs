/*
 * Shows a circular countdown only while the game is in item mode; otherwise it is scaled to zero
 * every frame. SetTimer refills the circle and drains it to empty over the given seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ItemIndicator : MonoBehaviour
{
    public Image circle;

    Tweener circleTween;

    private void Update()
    {
        if(GameController.Instance.IsItemMode())
        {
            transform.localScale = Vector3.one;
        }
        else
        {
            transform.localScale = Vector3.zero;
        }
    }

    public void SetTimer(float duration)
    {
        // Kills any running drain first, so a restart during a countdown doesn't leave two tweens
        // writing fillAmount.
        if (circleTween != null)
        {
            circleTween.Kill();
        }
        
        circle.fillAmount = 1;
        circleTween = DOTween.To(() => circle.fillAmount, x => circle.fillAmount = x, 0, duration);
    }
}
