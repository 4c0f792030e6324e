/*
 * Lab panel holding the bar selector and the two upgrade buttons. It slides in horizontally and
 * shows the challenge icon while open.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

public class LabUI : UIComponent
{
    public RectTransform holder;
    public UIButton backButton;
    public BarSelector barSelector;
    public SizeUpgradeButton sizeUpgradeButton;
    public MissileUpgradeButton missileUpgradeButton;
    
    private void Awake()
    {

		// Parks the holder off to the right at x 1080 until Show.
		holder.DOAnchorPosX(1080, 0);
		backButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            // Input stays blocked for the 0.5 s slide out.
            Hide();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.ui.DisBlock();
            });
        };
    }

    public override void Reset()
    {

    }

    public override void Show()
    {
        GameController.Instance.ui.challengeIconUI.Show();
        // Snapping off-screen first makes each Show slide in from the same spot, even if a Hide
        // tween left the holder elsewhere.
        holder.DOAnchorPosX(1080, 0);
        holder.DOAnchorPosX(0, 0.5f).SetEase(Ease.OutBack);
        Fade(1f, 0.2f);
    }

    public override void Hide()
    {
        GameController.Instance.ui.challengeIconUI.Hide();
		// The fade starts at 0.25 s and lasts 0.25 s, so it ends together with the 0.5 s slide.
		holder.DOAnchorPosX(1080, 0.5f).SetEase(Ease.InBack);
        DelayedCaller.DelayedCall(0.25f, () =>
        {
            Fade(0, 0.25f);
        });
	}
}
