/*
 * Missile upgrade button in the lab. A click plays a sound, then beeps the coin display if coins
 * fall short or runs Upgrade, which charges the price, blocks input and plays the robot arm. At
 * 3.5 s the level and missiles per minute rise and Refresh redraws; at 4 s data is saved and input
 * unblocked. Refresh also rebuilds the looping launch animation from the current rate.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class MissileUpgradeButton : MonoBehaviour
{
    public Button button;

    public RobotArm robotArm;
    public Image bar;
    public Image missile;
    public ParticleSystem sparkling;
    public TextMeshProUGUI currentText;
    public TextMeshProUGUI amountText;
    public TextMeshProUGUI priceText;
    public Image upgradeButton;

    /// <summary>
    /// Set by Refresh and read by OnButtonClicked and Upgrade, so Refresh must run (Start does
    /// this) before the first click.
    /// </summary>
    private int price;

    private Sequence missileSequence;

    private void Awake()
    {
        button.onClick.AddListener(OnButtonClicked);
    }

    private void Start()
    {
        Refresh();
    }

    public void OnButtonClicked()
    {
        GameController.Instance.soundManager.PlaySound("Click", 1f, 1f);
        if (GameController.Instance.Coin < price)
        {
            GameController.Instance.ui.coinUI.Beep();
            return;
        }
        else
        {
            Upgrade();
        }
    }

    public void Upgrade()
    {
        GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Sink, "Coin", price, "Upgrade", "Upgrade");
        // Coins are taken at once, before the delayed level rise.
        GameController.Instance.Coin -= price;
        GameController.Instance.ui.Block();
        robotArm.StartAnimation();
        // Level and rate change only after the arm animation. Saving waits 0.5 s more, so both
        // changes are in the saved data.
        DelayedCaller.DelayedCall(3.5f, () =>
        {
            GameController.Instance.Data.missileLevel++;
            GameController.Instance.Data.missilePerMinute += GameController.Instance.balanceData.missileUpgrade;
            Refresh();
        });
        DelayedCaller.DelayedCall(4f, () =>
        {
            GameController.Instance.dataManager.SavePlayerData();
            GameController.Instance.ui.DisBlock();
        });
    }


    public void Refresh()
    {
        sparkling.gameObject.SetActive(true);
        amountText.text = "+" + GameController.Instance.balanceData.missileUpgrade;
        currentText.text = GameController.Instance.Data.missilePerMinute.ToString();
        // Price grows linearly with level: base + step × level. For example, base 100, step 50 and
        // level 3 give 250.
        price = GameController.Instance.balanceData.missileUpgradeBasePrice
            + GameController.Instance.balanceData.missileUpgradePrice * GameController.Instance.Data.missileLevel;
        priceText.text = price.ToString();

        // Past level 10, the upgrade art is hidden and the Button component is disabled.
        if (GameController.Instance.Data.missileLevel > 10)
        {
            upgradeButton.gameObject.SetActive(false);
            button.enabled = false;
        }

        // With a zero rate, no animation is built.
        if (GameController.Instance.Data.missilePerMinute > 0)
        {
            missile.color = new Color(1, 1, 1, 1);
            // The old sequence is killed so repeated Refresh calls don't stack loops.
            if (missileSequence != null)
                missileSequence.Kill();
            // One cycle lasts 60 / rate seconds. At 30 per minute that is a 2 s cycle: a 0.5 s
            // climb and a 1.5 s pause. At 240 per minute it is 0.25 s: a 0.125 s climb and a 0.125
            // s pause.
            float missileFlyTime = 60f / GameController.Instance.Data.missilePerMinute;
            float firstLaunchTime = Mathf.Min(0.5f, missileFlyTime / 2);
            float secondLaunchTime = missileFlyTime - firstLaunchTime;
			// Resets the missile to y 15 before the climb to 244.
			missile.rectTransform.DOLocalMoveY(15, 0);
            missileSequence = DOTween.Sequence().SetLoops(-1, LoopType.Restart);
            missileSequence.Append(missile.rectTransform.DOLocalMoveY(244, firstLaunchTime).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart));
            missileSequence.AppendInterval(secondLaunchTime);   // 中间的停顿时间
            missileSequence.Play();
        }
		
    }
}
