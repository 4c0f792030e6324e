/*
 * Unlocks a purchased snake pack in the shop and grants its one-time upgrades. Pack 0 adds 1 shoot
 * power, pack 1 adds 2 item duration, and pack 2 adds 2 shoot power and 5 item duration. Each pack
 * is then marked purchased, and player data is saved.
 */
using UnityEngine;

public class OnSnakePackPurchased : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener<int>("OnSnakePackPurchased", Execute);
    }

    void Execute(int index)
    {
        // The shop unlock and sound run before the purchased-flag checks, so a repeated message
        // still unlocks and plays.
        GameController.Instance.ui.shopUI.UnlockSnakePack(index);
        GameController.Instance.soundManager.PlaySound("Unlock");

        if (index == 0)
        {
            // An already purchased pack returns here, granting no upgrade twice and skipping the
            // save.
            if (GameController.Instance.Data.snakePack0Purchased)
            {
                return;
            }

            GameController.Instance.Data.shootPowerUpgrade += 1;
            GameController.Instance.Data.snakePack0Purchased = true;
        }
        if (index == 1)
        {
            if (GameController.Instance.Data.snakePack1Purchased)
            {
                return;
            }

            GameController.Instance.Data.itemDurationUpgrade += 2;
            GameController.Instance.Data.snakePack1Purchased = true;
        }
        if (index == 2)
        {
            if (GameController.Instance.Data.snakePack2Purchased)
            {
                return;
            }

            GameController.Instance.Data.shootPowerUpgrade += 2;
            GameController.Instance.Data.itemDurationUpgrade += 5;
            GameController.Instance.Data.snakePack2Purchased = true;
        }

        GameController.Instance.dataManager.SavePlayerData();
    }
}
