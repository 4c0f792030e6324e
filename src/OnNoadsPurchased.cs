/*
 * Removes ads after the no-ads purchase: plays the unlock sound, hides ads, sets the noads flag
 * and saves. A repeated message does nothing once the flag is set.
 */
using UnityEngine;

public class OnNoadsPurchased : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener("OnNoadsPurchased", Execute);
    }

    public void Execute()
    {
        if (GameController.Instance.Data.noads)
        {
            return;
        }

        GameController.Instance.soundManager.PlaySound("Unlock");

        GameController.Instance.HideAds();

        GameController.Instance.Data.noads = true;
        GameController.Instance.dataManager.SavePlayerData();
    }
}
