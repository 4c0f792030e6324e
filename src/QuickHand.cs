/*
 * An animated prompt on the quick item button. StartAnimation loops three tweens: the text blinks
 * to white, the hand slides from -110 to -90 over and over, and the image pulses from 1.1 to 1.3
 * scale. StopAnimation kills these tweens and restores the idle pose: hand hidden, image at 1.2
 * scale and the idle text colour. Start calls StopAnimation, so the prompt begins idle.
 */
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

    Tweener textBlinkTween;
    Tweener handSlideTween;
    Tweener imagePulseTween;

    void Start ()
    {
        StopAnimation();
    }

    public void StartAnimation()
    {
        textBlinkTween = text.DOColor(Color.white, 0.1f).SetLoops(-1, LoopType.Yoyo);

        hand.gameObject.SetActive(true);
        // A zero-duration move snaps the hand to the loop's start, and each Restart loop jumps
        // back to that point.
        hand.GetComponent<RectTransform>().DOAnchorPosX(-110, 0);
        handSlideTween = hand.GetComponent<RectTransform>().DOAnchorPosX(-90, 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);

        // Like the hand, the image is snapped to the pulse's starting scale before the restart
        // loop begins.
        image.transform.DOScale(1.1f, 0f);
        imagePulseTween = image.transform.DOScale(1.3f, 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
    }

    public void StopAnimation()
    {
        if (textBlinkTween != null)
        {
            textBlinkTween.Kill();
        }

        if (handSlideTween != null)
        {
            handSlideTween.Kill();
        }

        if (imagePulseTween != null)
        {
            imagePulseTween.Kill();
        }

        hand.gameObject.SetActive(false);
        image.transform.DOScale(1.2f, 0);
        text.color = Utilities.ToColor("#80B7F7FF");
    }
}
