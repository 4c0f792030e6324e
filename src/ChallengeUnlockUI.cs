/*
 * Popup announcing a newly unlocked challenge mode. It drops in from above with a sound and leaves
 * when OK is pressed.
 */
using UnityEngine;
using DG.Tweening;

public class ChallengeUnlockUI : UIComponent
{
    public GameObject holder;
    public UIButton okButton;

    void Start()
    {
        okButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            Hide();
            // Input is unblocked after 0.5 s, once the slide-out in Hide has finished.
            DelayedCaller.DelayedCall(0.5f, () => { GameController.Instance.ui.DisBlock(); }, false);
        };
    }

    public override void Reset()
    {

    }

    public override void Show()
    {
        gameObject.SetActive(true);
        Fade(1, 0.25f, 0);

        holder.transform.localPosition = new Vector2(0, 600);
        holder.transform.DOLocalMoveY(100, 0.5f)
                        .SetEase(Ease.OutBack);
        GameController.Instance.soundManager.PlaySound("Unlock");
    }

    public override void Hide()
    {
        // The fade waits 0.25 s, so it covers the second half of the 0.5 s slide up.
        Fade(0, 0.25f, 0.25f);
        holder.transform.DOLocalMoveY(600, 0.5f)
                        .SetEase(Ease.InBack);
    }
}
