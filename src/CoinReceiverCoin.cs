/*
 * One decorative coin of the reward burst. Start records the coin's laid-out position as its burst
 * target, then hides it and collapses it to the parent's centre. Show fans it back out, and Fly
 * sends it toward a fixed anchored point.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CoinReceiverCoin : MonoBehaviour
{
    Image image;
    Vector3 originPosition;
    RectTransform rectTransform;

    void Start()
    {
        image = GetComponent<Image>();
        rectTransform = GetComponent<RectTransform>();
        // The position is recorded before the move to zero below; that move would otherwise lose
        // the target.
        originPosition = rectTransform.localPosition;

        image.DOFade(0, 0);
        rectTransform.DOLocalMove(Vector3.zero, 0);
    }

    public void Reset()
    {
        image.DOFade(0, 0);
    }

    public void Show()
    {
        image.DOFade(1, 0.5f);
        rectTransform.DOLocalMove(Vector3.zero, 0);
        // Random durations and delays keep the coins from arriving in step.
        rectTransform.DOLocalMove(originPosition, Random.Range(0.3f, 0.5f))
                        .SetEase(Ease.OutExpo)
                        .SetDelay(Random.Range(0, 0.1f));
    }

    public void Fly()
    {
        rectTransform.DOAnchorPos(new Vector2(888, 1200), 0.5f)
            .SetEase(Ease.InSine)
            .SetDelay(Random.Range(0, 0.2f));
    }
}
