using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class QuickHand : MonoBehaviour
{
    public Image image;
    public Image hand;
    public TextMeshProUGUI text;
    public Button button;

    Tweener tween1;
    Tweener tween2;
    Tweener tween3;

    void Start ()
    {
        StopAnimation();
    }

    public void StartAnimation()
    {
        tween1 = text.DOColor(Color.white, 0.1f).SetLoops(-1, LoopType.Yoyo);

        hand.gameObject.SetActive(true);
        hand.GetComponent<RectTransform>().DOAnchorPosX(-110, 0);
        tween2 = hand.GetComponent<RectTransform>().DOAnchorPosX(-90, 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);

        image.transform.DOScale(1.1f, 0f);
        tween3 = image.transform.DOScale(1.3f, 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
    }

    public void StopAnimation()
    {
        if (tween1 != null)
        {
            tween1.Kill();
        }

        if (tween2 != null)
        {
            tween2.Kill();
        }

        if (tween3 != null)
        {
            tween3.Kill();
        }

        hand.gameObject.SetActive(false);
        image.transform.DOScale(1.2f, 0);
        text.color = Utilities.ToColor("#80B7F7FF");
    }
}
