/*
 * The quick item panel, which freezes gameplay while it is open. Show turns off auto pause, sets
 * the game time scale to zero and hides the quick hand. Hide restores all three and records when
 * it happened. ElapsedTimeSinceHidden gives the seconds since the last Hide or Reset, taken from
 * UnbiasedTime.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class QuickItemUI : UIComponent
{
    public Button closeButton;
    public Button barModeButton;
    public Button shootModeButton;
    public Button feverModeButton;
    public Button snakeItemButton;

    /// <summary>
    /// Set by Reset and Hide; ElapsedTimeSinceHidden is measured from this moment.
    /// </summary>
    DateTime hiddenTime;

    void Awake()
    {
        closeButton.onClick.AddListener(() =>
        {
            // Time scale is restored at once, but the panel itself is hidden after 0.05 s; Hide
            // sets timeScale to 1 again.
            GameController.Instance.timeScale = 1;

            DelayedCaller.DelayedCall(0.05f, () => 
            {
                Hide();
            }, false, true);
        });
    }

    public override void Reset()
    {
        Alpha = 0;
        hiddenTime = UnbiasedTime.Instance.Now();
    }

    public override void Show()
    {
        GameController.Instance.AutoPause = false;
        GameController.Instance.timeScale = 0;
        GameController.Instance.ui.playUI.quickHand.gameObject.SetActive(false);
        Alpha = 1;
    }

    public override void Hide()
    {
        GameController.Instance.AutoPause = true;
        GameController.Instance.timeScale = 1;
        GameController.Instance.ui.playUI.quickHand.gameObject.SetActive(true);
        Alpha = 0;
        hiddenTime = UnbiasedTime.Instance.Now();
    }

    public float ElapsedTimeSinceHidden
    {
        get
        {
            // The difference between two UnbiasedTime readings, in seconds; a Hide 12.5 seconds
            // ago returns 12.5.
            return (float)(UnbiasedTime.Instance.Now() - hiddenTime).TotalSeconds;
        }
    }
}
