using UnityEngine;

public class OnSkinChanged : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener<SkinData>("OnSkinChanged", Execute);
    }

    void Execute(SkinData skinData)
    {
        SkinItem oldItem = GameController.Instance.ui.shopUI.GetSkinItemById(GameController.Instance.Data.currentSkin);
        if (oldItem != null)
        {
            oldItem.Selected = false;
        }

        GameController.Instance.Data.currentSkin = skinData.id;
        GameController.Instance.dataManager.SavePlayerData();

        SkinItem newItem = GameController.Instance.ui.shopUI.GetSkinItemById(skinData.id);
        if (newItem != null)
        {
            newItem.Selected = true;
        }

        if (GameController.Instance.PrimarySnake != null)
        {
            GameController.Instance.PrimarySnake.Initialize(skinData);
        }
    }
}
