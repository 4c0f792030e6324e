/*
 * Sells bar size upgrades. A click plays a sound and either beeps the coin display when coins are
 * short or calls Upgrade. Upgrade charges the price, logs a coin sink to GameAnalytics, blocks the
 * UI and starts the robot arm. At 3.5 s it raises barLevel and barSize and calls Refresh; at 4 s
 * it saves player data and unblocks the UI. Refresh redraws the bar and labels and recomputes the
 * price that the next click charges.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class SizeUpgradeButton : MonoBehaviour
{
    public Button button;
    public RobotArm robotArm;
    public Image bar;
    public Arrow arrow;
    public ParticleSystem sparkling;
    public TextMeshProUGUI currentText;
    public TextMeshProUGUI amountText;
    public TextMeshProUGUI priceText;
    public Image upgradeButton;
    
    /// <summary>
    /// Set only by Refresh, which Start calls; OnButtonClicked and Upgrade read it.
    /// </summary>
    int price;

    private void Awake()
    {
        button.onClick.AddListener(OnButtonClicked);
    }

    // Use this for initialization
    void Start ()
    {
        Refresh();
    }

    public void OnButtonClicked()
    {
        GameController.Instance.soundManager.PlaySound("Click");

        if (GameController.Instance.Coin < price)
        {
            GameController.Instance.ui.coinUI.Beep();
        }
        else
        {
            Upgrade();
        }
    }

    public void Upgrade()
    {
        GameAnalytics.NewResourceEvent(GAResourceFlowType.Sink, "Coin", (float)price, "Upgrade", "Upgrade");
        // Coins are taken at once, but level and size rise only at 3.5 s, in step with the arm's
        // unlock sound. The UI stays blocked until 4 s, so no second purchase can start in
        // between.
        GameController.Instance.Coin -= price;
        GameController.Instance.ui.Block();
        arrow.Hide();
        robotArm.StartAnimation();

        DelayedCaller.DelayedCall(3.5f, () =>
        {
            GameController.Instance.Data.barLevel++;
            GameController.Instance.Data.barSize += GameController.Instance.balanceData.barSizeUpgrade;
            Refresh();
        });

        DelayedCaller.DelayedCall(4, () =>
        {
            arrow.Show();
            GameController.Instance.dataManager.SavePlayerData();
            GameController.Instance.ui.DisBlock();
        });
    }

    public void Refresh()
    {
        // Above level 10 the upgrade graphic is hidden and the button disabled; nothing in this
        // class turns them back on.
        if (GameController.Instance.Data.barLevel > 10)
        {
            upgradeButton.gameObject.SetActive(false);
            button.enabled = false;
        }

        sparkling.gameObject.SetActive(true);
        // The width snaps to 125 units per size unit, then springs back to 100, so each refresh
        // pops the bar 25% wider before it settles; the height stays 35.
        bar.rectTransform.DOSizeDelta(new Vector2(GameController.Instance.Data.barSize * 125, 35), 0);
        bar.rectTransform.DOSizeDelta(new Vector2(GameController.Instance.Data.barSize * 100, 35), 0.5f).SetEase(Ease.OutElastic);
        // Sizes are shown scaled by 100, e.g. an increment of 0.1 reads "+10" and a barSize of 1.5
        // reads 150.
        amountText.text = "+" + GameController.Instance.balanceData.barSizeUpgrade * 100;
        currentText.text = (GameController.Instance.Data.barSize * 100).ToInt().ToString();

        // The price grows linearly with level; for example, a base of 100, a step of 50 and level
        // 3 give 250.
        price = GameController.Instance.balanceData.barSizeUpgradeBasePrice + GameController.Instance.balanceData.barSizeUpgradePrice * GameController.Instance.Data.barLevel;
        priceText.text = price.ToString();
    }
}
