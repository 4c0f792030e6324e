/*
 * A pause overlay. When the focus-in message arrives during play, it shows itself and then pauses
 * the game after a short delay. Its play button hides the overlay and resumes the game. Show and
 * Hide fade to full and zero alpha.
 */
using DG.Tweening;
using UnityEngine;

public class PauseUI : UIComponent
{
    public UIButton playButton;

    private void Awake()
    {
        Messenger.AddListener("OnGameFocusIn", () =>
        {
            if (GameController.Instance.currentState == GameState.Playing)
            {
                Show();
                DelayedCaller.DelayedCall(0.01f, () => 
                {
                    GameController.Instance.Pause();
                });
            }
        });

        playButton.OnButtonClicked = () =>
        {
            Hide();
            GameController.Instance.Resume();
        };
    }

    public override void Show()
    {
        Fade(1, 0);
    }

    public override void Hide()
    {
        Fade(0, 0);
    }

    public override void Reset()
    {
    }
}
