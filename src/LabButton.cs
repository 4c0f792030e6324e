/*
 * Lab entry button that flags affordable upgrades and shows a hint bubble.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabButton : UIButton
{
    public Image NoticeIcon;
    public GameObject bubble;

    private void Update()
    {
        // Recomputed every frame. The notice shows if coins cover either the size or the missile
        // upgrade, each priced as base + step × level. For example, base 100, step 50 and level 2
        // need 200 coins.
        NoticeIcon.gameObject.SetActive(false);
        if (GameController.Instance.Coin >= GameController.Instance.balanceData.barSizeUpgradeBasePrice + GameController.Instance.balanceData.barSizeUpgradePrice * GameController.Instance.Data.barLevel)
        {
            NoticeIcon.gameObject.SetActive(true);
        }
        if (GameController.Instance.Coin >= GameController.Instance.balanceData.missileUpgradeBasePrice + GameController.Instance.balanceData.missileUpgradePrice * GameController.Instance.Data.missileLevel)
        {
            NoticeIcon.gameObject.SetActive(true);
        }
        // The bubble shows only while home is visible and none of the challenge, shop or lab
        // panels is; leaving home returns early.
        if (GameController.Instance.ui.homeUI.Visible)
        {
            bubble.SetActive(true);
        }
        else
        {
            bubble.SetActive(false);
            return;
        }
        if (GameController.Instance.ui.challengeUI.Visible)
        {
            bubble.SetActive(false);
        }
        if (GameController.Instance.ui.shopUI.Visible)
        {
            bubble.SetActive(false);
        }
        if (GameController.Instance.ui.labUI.Visible)
        {
            bubble.SetActive(false);
        }
    }
}
