/*
 * Shows a coin reward. It logs the reward as an analytics resource source, adds it to the player's
 * coins at once, pops a "+N" label and bursts the coin images. After 0.7 s the coins fly away and
 * the panel fades.
 */
using UnityEngine;
using DG.Tweening;
using GameAnalyticsSDK;

public class CoinReceiverUI : UIComponent
{
    public TMPro.TextMeshProUGUI text;
    public CoinReceiverCoin[] coins;

    public override void Reset()
    {

    }

    public void Receive(int coin)
    {
        GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "Coin", coin, "Challenge", "Coin");

        text.text = "+" + coin;
        Fade(1, 0.2f, 0);
        text.GetComponent<RectTransform>().DOScale(0, 0);
        text.GetComponent<RectTransform>().DOScale(1, 0.5f)
                                            .SetEase(Ease.OutBack);

        GameController.Instance.Coin += coin;

        foreach (var receiverCoin in coins)
        {
            receiverCoin.Show();
        }

        // The 0.7 s wait outlasts the longest coin Show, which is up to 0.5 s plus 0.1 s of delay.
        DelayedCaller.DelayedCall(0.7f, () =>
        {
            foreach (var receiverCoin in coins)
            {
                receiverCoin.Fly();
            }

            text.GetComponent<RectTransform>().DOScale(0, 0.5f)
                                            .SetEase(Ease.InSine);

            Fade(0, 0.5f, 0);
            
        }, false, true);
    }
}
