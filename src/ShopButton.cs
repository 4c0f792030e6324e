/*
 * Shows a bouncing notice on the shop button when the player can afford the next skin tier. The
 * tiers are checked in order. The first tier with fewer than 16 unlocked skins decides which price
 * is compared.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopButton : MonoBehaviour {
	public Image noticeIcon;
    public UIButton uiButton;

    void Start()
    {
        noticeIcon.transform.DOLocalMoveY(10, 0.5f).SetRelative().SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// For example, with tier 1 full and tier 2 holding 5 skins, coins are compared against
    /// skinPriceTier2. The coins must exceed the price, not equal it. With all three tiers full,
    /// the notice stays hidden.
    /// </summary>
    void FixedUpdate()
    {
        if (GameController.Instance.Data.unlockedSkins[0].Count < 16)
        {
            if (GameController.Instance.Coin > GameController.Instance.balanceData.skinPriceTier1)
            {
                noticeIcon.gameObject.SetActive(true);
            }
            else
            {
                noticeIcon.gameObject.SetActive(false);
            }
        }
        else if (GameController.Instance.Data.unlockedSkins[1].Count < 16)
        {
            if (GameController.Instance.Coin > GameController.Instance.balanceData.skinPriceTier2)
            {
                noticeIcon.gameObject.SetActive(true);
            }
            else
            {
                noticeIcon.gameObject.SetActive(false);
            }
        }
        else if (GameController.Instance.Data.unlockedSkins[2].Count < 16)
        {
            if (GameController.Instance.Coin > GameController.Instance.balanceData.skinPriceTier3)
            {
                noticeIcon.gameObject.SetActive(true);
            }
            else
            {
                noticeIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            noticeIcon.gameObject.SetActive(false);
        }
    }
}
