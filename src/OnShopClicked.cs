using UnityEngine;

public class OnShopClicked : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener("OnShopClicked", Execute);
    }

    void Execute()
    {
        GameController.Instance.ui.shopUI.Show();

        DelayedCaller.DelayedCall(0.5f, GameController.Instance.ui.DisBlock);
    }
}
