/*
 * Wires the main-menu buttons to their actions and manages a collapsible settings group. Awake
 * assigns each button's click handler and then calls Reset, so every handler exists before the
 * initial layout is applied. Most handlers block UI input first and do their work in a delayed
 * callback. The settings group's open state is not stored in a field; SettingOpen reads it from
 * the haptic button's visibility, and the setter shows or hides the sound and haptic buttons
 * together.
 */
using UnityEngine;
using DG.Tweening;
public class ButtonHolder : MonoBehaviour
{
    public UIButton homeButton;
    public UIButton facebookButton;
    public UIButton weiboButton;
    public UIButton settingButton;
    public UIButton hapticButton;
    public UIButton soundButton;
    public UIButton shopButton;
    public UIButton leaderboardButton;
    public UIButton restoreButton;
    public UIButton freeGiftButton;

    public const string ON_HOME_CLICKED = "OnHomeClicked";
    public const string ON_SHOP_CLICKED = "OnShopClicked";

    [Header("Sprite")]
    public Sprite settingSprite;
    public Sprite closeSprite;

    void Awake()
    {
        // Home waits 0.2 seconds, then broadcasts a reset before the home start, in that order.
        // The input block is not lifted here.
        homeButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.2f, () =>
            {
                Messenger.Broadcast("DoReset");
                Messenger.Broadcast("DoStartHome");
            });
        };
            settingButton.OnButtonClicked = () =>
        {
            SettingOpen = !SettingOpen;
        };
        // Both social-page buttons follow the same pattern: block input, wait 0.5 seconds, open
        // the page, then unblock.
        weiboButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.socialManager.OpenWeibo();
                GameController.Instance.ui.DisBlock();
            });
        };
        facebookButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.socialManager.OpenFaceBook();
                GameController.Instance.ui.DisBlock();
            });
        };
        // If the player is not signed in, ShowLeaderboard is passed to Login as the callback
        // instead of being called directly. In both branches DisBlock runs as soon as the call
        // returns.
        leaderboardButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                if (GameController.Instance.socialManager.IsAuthenticated)
                {
                    GameController.Instance.socialManager.ShowLeaderboard();
                    GameController.Instance.ui.DisBlock();
                }
                else
                {
                    GameController.Instance.socialManager.Login(GameController.Instance.socialManager.ShowLeaderboard);
                    GameController.Instance.ui.DisBlock();
                }
            });
        };
        // Shop blocks input and only broadcasts ON_SHOP_CLICKED. Nothing here unblocks input.
        shopButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            Messenger.Broadcast(ON_SHOP_CLICKED);
        };
        restoreButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.purchaseManager.RestorePurchases();
                GameController.Instance.ui.DisBlock();
            });
        };


        Reset();
    }
    /// <summary>
    /// SettingOpen = false hides the sound button, so the SetActive(true) below must come after it.
    /// The result is the sound button shown, haptic hidden, the settings button hidden, and the
    /// sound button's local Y snapped to 0 instantly.
    /// </summary>
    public void Reset()
    {
        SettingOpen = false;
        settingButton.gameObject.SetActive(false);
        soundButton.gameObject.SetActive(true);
        soundButton.transform.DOLocalMoveY(0, 0);
    }

    /// <summary>
    /// The getter reports whatever the haptic button's activeSelf is, so showing or hiding that
    /// button from anywhere else changes this value too.
    /// </summary>
    public bool SettingOpen
    {
        get
        {
            return hapticButton.gameObject.activeSelf;
        }
        set
        {
            if (value)
            {
                hapticButton.gameObject.SetActive(true);
                soundButton.gameObject.SetActive(true);
                settingButton.GetComponent<UnityEngine.UI.Image>().sprite = closeSprite;
            }
            else
            {
                hapticButton.gameObject.SetActive(false);
                soundButton.gameObject.SetActive(false);
                settingButton.GetComponent<UnityEngine.UI.Image>().sprite = settingSprite;
            }
        }
    }
}
