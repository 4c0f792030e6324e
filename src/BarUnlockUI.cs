/*
 * Pops up a panel showing a newly unlocked bar sprite and freezes play while it is open. Show
 * stores the bar item, sets the controller's time scale to zero and animates the panel in. Both
 * buttons restore AutoPause and time scale 1. The use button then broadcasts the item as selected,
 * while the close button only unlocks the matching entry in the lab bar selector.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BarUnlockUI : UIComponent
{
    public GameObject holder;
    public UIButton useButton;
    public UIButton closeButton;
    public Image bar;
    BarItem barItem;

    void Start()
    {
        useButton.OnButtonClicked = () => 
        {
            GameController.Instance.AutoPause = true;
            GameController.Instance.timeScale = 1;
            Messenger.Broadcast(BarItem.ON_BAR_ITEM_SELECTED, barItem);
            Hide();
        };

        closeButton.OnButtonClicked = () =>
        {
            GameController.Instance.AutoPause = true;
            GameController.Instance.timeScale = 1;
            // The item is looked up by its index in the lab bar selector, so that entry unlocks
            // without being selected.
            GameController.Instance.ui.labUI.barSelector.barItems[barItem.index].Unlock();
            Hide();
        };

    }

    public override void Reset()
    {

    }

    public void Show(BarItem barItem)
    {
        // barIndex에 해당하는 바빠따를 끼워넣어줘야한다
        this.barItem = barItem;

        GameController.Instance.AutoPause = false;
        GameController.Instance.timeScale = 0;
        gameObject.SetActive(true);
        bar.sprite = barItem.barData.sprite;

        // SetUpdate(true) runs these tweens on unscaled time, so they are not slowed by Unity's
        // time scale.
        DOTween.To(() => Alpha, x => Alpha = x, 1, 0.25f)
            .SetEase(Ease.Linear)
            .SetUpdate(true);

        // The holder starts 600 units up and drops to 100, overshooting slightly with OutBack.
        holder.transform.localPosition = new Vector2(0, 600);
        holder.transform.DOLocalMoveY(100, 0.5f)
                        .SetEase(Ease.OutBack)
                        .SetUpdate(true);

        GameController.Instance.soundManager.PlaySound("Unlock");
    }

    public override void Hide()
    {
        // Hide snaps alpha and position with zero-duration changes, so the panel vanishes at once
        // instead of animating out.
        GameController.Instance.timeScale = 1;
        Alpha = 0;
        holder.transform.DOLocalMoveY(600, 0);
    }

    void DoAlpha(float x)
    {
        Alpha = x;
    }

}
