/*
 * Animates a pair of side arrows and fades their group in and out. Start sets two endless linear
 * tweens, and Show and Hide each tween the CanvasGroup alpha over 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class Arrow : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    public Image leftArrow;
    public Image rightArrow;

    private void Start()
    {
        // Each arrow moves 20 units outward every 0.5 s, relative to where it starts. Restart
        // looping snaps it back before each repeat, so it slides rather than bounces.
        leftArrow.rectTransform.DOLocalMoveX(-20, 0.5f).SetEase(Ease.Linear).SetRelative(true).SetLoops(-1, LoopType.Restart);
        rightArrow.rectTransform.DOLocalMoveX(20, 0.5f).SetEase(Ease.Linear).SetRelative(true).SetLoops(-1, LoopType.Restart);
    }

    public void Show()
    {
        DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 1f, 0.2f);
    }

    public void Hide()
    {
        DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 0f, 0.2f);
    }
}
