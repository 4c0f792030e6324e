using UnityEngine;

public class OnSkinUnlocked : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener<SkinData>("OnSkinUnlocked", Execute);
    }

    void Execute(SkinData skinData)
    {
        int index = (int)skinData.tier;

        GameController.Instance.ui.shopUI.shopCategoryHolder.GetShopCategory(index).UnlockSkin(skinData);
        GameController.Instance.Data.unlockedSkins[index].Add(skinData.id);
        GameController.Instance.dataManager.SavePlayerData();
        GameController.Instance.ui.shopUI.Setup();
    }
}
