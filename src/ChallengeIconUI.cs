/*
 * Slides a challenge icon between a parked spot at anchored y 100 and a shown spot at minus 85% of
 * the safe area's y offset. Reset jumps to the parked spot instantly, Show fades in and moves down
 * over 0.3 s, and Hide moves back up.
 */
using UnityEngine;
using DG.Tweening;

public class ChallengeIconUI : UIComponent
{
    public override void Reset()
    {
        GetComponent<RectTransform>().DOAnchorPosY(100, 0).SetEase(Ease.Linear);
    }

    public override void Show()
    {
        Alpha = 1;
        GetComponent<RectTransform>().DOAnchorPosY(-Screen.safeArea.y * 0.85f, 0.3f).SetEase(Ease.Linear);
    }

    public override void Hide()
    {
        GetComponent<RectTransform>().DOAnchorPosY(100, 0.3f).SetEase(Ease.Linear);
    }
}
