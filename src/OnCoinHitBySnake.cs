/*
 * Collects a coin a snake touched: hides it, plays the sound and effect at its position, and adds
 * 4 coins when ads are removed or 2 otherwise.
 */
using UnityEngine;

public class OnCoinHitBySnake : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener<Coin, Snake>("OnCoindHitBySnake", Execute);
    }

    void Execute(Coin coin, Snake snake)
    {
        coin.gameObject.SetActive(false);

        GameController.Instance.soundManager.PlaySound("Coin");
        GameController.Instance.effectManager.PlayEffect("Coin", coin.transform.position);

        GameController.Instance.Coin += GameController.Instance.Data.noads ? 4 : 2;
    }
}
