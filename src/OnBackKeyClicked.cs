/*
 * Handles the back-key message by closing the topmost open panel. Panels are checked in a fixed
 * order, and the first one whose Alpha is above zero gets a click sound and has its own close,
 * home or back button handler invoked, then the method stops.
 */
using UnityEngine;

public class OnBackKeyClicked : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener("OnBackKeyPressed", Execute);
    }

    void Execute()
    {
        UI ui = GameController.Instance.ui;

        // A blocked UI swallows the key entirely, with no sound and no panel change.
        if (ui.IsBlocked)
        {
            return;
        }

        // The order sets the priority: when the continue and result panels are both visible, only
        // the continue panel is closed.
        if (ui.continueUI.Alpha > 0)
        {
            GameController.Instance.soundManager.PlaySound("Click");
            ui.continueUI.closeButton.OnButtonClicked.Invoke();
            return;
        }
        if (ui.resultUI.Alpha > 0)
        {
            GameController.Instance.soundManager.PlaySound("Click");
            ui.resultUI.buttonHolder.homeButton.OnButtonClicked.Invoke();
            return;
        }
        if (ui.dailyRewardUI.Alpha > 0)
        {
            GameController.Instance.soundManager.PlaySound("Click");
            ui.dailyRewardUI.closeButton.OnButtonClicked.Invoke();
            return;
        }
        if (ui.skinPopupUI.Alpha > 0)
        {
            GameController.Instance.soundManager.PlaySound("Click");
            ui.skinPopupUI.closeButton.OnButtonClicked.Invoke();
            return;
        }
        if (ui.shopUI.Alpha > 0)
        {
            GameController.Instance.soundManager.PlaySound("Click");
            ui.shopUI.backButton.OnButtonClicked.Invoke();
            return;
        }
    }
}
