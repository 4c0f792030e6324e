/*
 * One entry in the quick item panel. A click broadcasts ON_QUICK_ITEM_CLICKED with the button
 * itself, so a listener can read its quickItemType and itemType. Every frame it shows badges for
 * the item duration and shoot power upgrades when they are above zero. It also chooses between
 * paying with coins and the rewarded-ad path.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class QuickItemButton : MonoBehaviour
{
    /// <summary>
    /// The message name a listener must subscribe to; it carries a QuickItemButton argument.
    /// </summary>
    public const string ON_QUICK_ITEM_CLICKED = "OnQuickItemClicked";

    public QuickItemType quickItemType;
    public Item.ItemType itemType;
    public CanvasGroup canvasGroup;
    public Image coinIcon;
    public TextMeshProUGUI coinText;
    public Free free;
    public Button button;
    public PowerUp powerUp;
    public ItemDuration itemDuration;

    void Start()
    {
        // The price label is written once at start, so later changes to quickItemPrice don't show
        // here.
        coinText.text = GameController.Instance.balanceData.quickItemPrice.ToString();
        button.onClick.AddListener(OnButtonClicked);
    }

    void OnButtonClicked()
    {
        Messenger.Broadcast<QuickItemButton>(ON_QUICK_ITEM_CLICKED, this);
    }

    void Update()
    {
        // Each badge reads "+N", e.g. an upgrade of 2 shows "+2"; at zero the badge is hidden.
        if (GameController.Instance.Data.itemDurationUpgrade > 0)
        {
            itemDuration.gameObject.SetActive(true);
            itemDuration.text.text = "+" + GameController.Instance.Data.itemDurationUpgrade;
        }
        else
        {
            itemDuration.gameObject.SetActive(false);
        }

        if (GameController.Instance.Data.shootPowerUpgrade > 0)
        {
            powerUp.gameObject.SetActive(true);
            powerUp.text.text = "+" + GameController.Instance.Data.shootPowerUpgrade;
        }
        else
        {
            powerUp.gameObject.SetActive(false);
        }

        // A Value item that can be afforded hides the free badge and keeps the button active.
        // Otherwise, and for every other item type, the free badge is shown, and both it and the
        // button follow rewarded-video availability. With no video available, the disabled Button
        // component ignores clicks.
        if (quickItemType == QuickItemType.Value)
        {
            if (GameController.Instance.Coin >= GameController.Instance.balanceData.quickItemPrice)
            {
                free.gameObject.SetActive(false);
                free.Enabled = false;
                button.enabled = true;
            }
            else
            {
                free.gameObject.SetActive(true);
                free.Enabled = GameController.Instance.adsManager.GetRewardedVideoAvailable();
                button.enabled = GameController.Instance.adsManager.GetRewardedVideoAvailable();
            }
        }
        else
        {
            free.gameObject.SetActive(true);
            free.Enabled = GameController.Instance.adsManager.GetRewardedVideoAvailable();
            button.enabled = GameController.Instance.adsManager.GetRewardedVideoAvailable();
        }
    }
}
