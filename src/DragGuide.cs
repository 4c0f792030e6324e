/*
 * Loops a drag hint: the hand swings 50 units back and forth while the two arrows repeatedly slide
 * 25 units outward. Hide fades the group to transparent over half a second through Alpha, and Show
 * restores full opacity at once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DragGuide : MonoBehaviour
{
    public Image hand;
    public Image leftArrow;
    public Image rightArrow;
    public CanvasGroup canvasGroup;

    void Start()
    {
        // This zero-duration relative move shifts the hand left by half its swing, so the yoyo
        // below is centred on the hand's placed position.
        hand.transform.DOLocalMoveX(-25, 0).SetRelative();
        hand.transform.DOLocalMoveX(50, 0.5f).SetEase(Ease.InOutSine).SetRelative().SetLoops(-1, LoopType.Yoyo);
        leftArrow.transform.DOLocalMoveX(-25, 0.5f).SetEase(Ease.Linear).SetRelative().SetLoops(-1, LoopType.Restart);
        rightArrow.transform.DOLocalMoveX(25, 0.5f).SetEase(Ease.Linear).SetRelative().SetLoops(-1, LoopType.Restart);
    }

    public void Hide()
    {
        DOTween.To(() => Alpha, x => Alpha = x, 0, 0.5f).SetEase(Ease.InQuad);
    }

    public void Show()
    {
        canvasGroup.alpha = 1;
    }

    public float Alpha
    {
        get
        {
            return canvasGroup.alpha;
        }

        set
        {
            canvasGroup.alpha = value;
        }
    }
}
