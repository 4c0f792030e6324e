/*
 * Runs a free-gift button with a three-hour cooldown kept in the player data as a time string.
 * FixedUpdate recomputes the remaining time on every step from the stored claim time and switches
 * between the claimable look and a countdown. GetGift stamps the new claim time, flies a coin
 * particle emitter, and grants and saves the coins only when that flight ends.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System;

public class FreeGiftButton : MonoBehaviour
{
    public UIButton uiButton;
    public Image OnGift;
    public Image OffGift;
    public TextMeshProUGUI timeText;
    public ParticleSystem coinEmitter;

    void Awake()
    {
        coinEmitter.EnableEmission(false);
        uiButton.OnButtonClicked = () =>
        {
            GetGift();
        };
    }

    void FixedUpdate()
    {
        // The remaining time is the stored claim time plus 3 hours, minus the current time from
        // UnbiasedTime.
        TimeSpan remaining = GameController.Instance.Data.freeGiftTime.ToString().ToDateTime().AddHours(3) - UnbiasedTime.Instance.Now();
        // The gift counts as ready within the last minute. For example, 00:00:45 left enables the
        // button.
        if (remaining.TotalMinutes <= 1)
        {
            timeText.text = string.Empty;
            OnGift.gameObject.SetActive(true);
            OffGift.gameObject.SetActive(false);
            uiButton.Enabled = true;
        }
        else
        {
            // The Hours component is enough here because the remaining time never exceeds the
            // 3-hour window.
            timeText.text = string.Format("{0:00}:{1:00}:{2:00}", remaining.Hours, remaining.Minutes, remaining.Seconds);
            OnGift.gameObject.SetActive(false);
            OffGift.gameObject.SetActive(true);
            uiButton.Enabled = false;
        }
    }

    public void GetGift()
    {
        // The claim time is written first, so the next fixed step already shows the cooldown and
        // disables the button.
        GameController.Instance.Data.freeGiftTime = UnbiasedTime.Instance.Now().ToString();
        coinEmitter.EnableEmission(true);
        coinEmitter.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        // The analytics event, the coin grant and the save all happen only after the 0.7-second
        // flight completes.
        coinEmitter.transform.DOLocalMove(new Vector3(69, 1431, -10), 0.7f).SetEase(Ease.InSine).OnComplete(()=>{
            coinEmitter.EnableEmission(false);
            GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "Coin", GameController.Instance.balanceData.freeGiftCoin, "FreeGift", "Coin");
            GameController.Instance.Coin += GameController.Instance.balanceData.freeGiftCoin;
            GameController.Instance.dataManager.SavePlayerData();
        });
    }

}
