/*
 * Shows the player's coin balance and a separate "received" amount, animating changes with
 * DOTween, coroutines and delayed calls. The balance has no backing field: CurrentCoin and
 * ReceivedCoin parse and write the text labels. Every animation therefore works by rewriting the
 * label text. SetCoin picks an animation by the size and sign of the change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using DG.Tweening;

public class CoinUI : UIComponent
{
    public TextMeshProUGUI currentCoinText;
    public TextMeshProUGUI receivedCoinText;
    CanvasGroup receivedCoinCanvasGroup;

    void Awake()
    {
        receivedCoinCanvasGroup = receivedCoinText.GetComponent<CanvasGroup>();
    }

    public override void Reset()
    {
        receivedCoinCanvasGroup.alpha = 0;
    }

    /// <summary>
    /// Example with a balance of 100: 105 is written directly because the gain is below 10. 150
    /// calls AddCoin(50). 80 calls ConsumeCoin(20), which tweens the balance down.
    /// </summary>
    public void SetCoin(int value)
    {
        if (value == CurrentCoin)
        {
            CurrentCoin = value;
        }
        else if (value < CurrentCoin)
        {
            ConsumeCoin(CurrentCoin - value);
        }
        else if (value > CurrentCoin)
        {
            if (value - CurrentCoin < 10)
            {
                CurrentCoin = value; 
            }
            else
            {
                AddCoin(value - CurrentCoin);
            }
        }
    }
    public void AddCoinImmediately(int coinAmount)
    {
        receivedCoinCanvasGroup.alpha = 1;
        receivedCoinText.text = coinAmount.ToString();
        GameController.Instance.soundManager.PlaySound("Coins");
        StartCoroutine(AnimateCurrentCoin(CurrentCoin + coinAmount));
    }
    /// <summary>
    /// The received label shows the amount at once. After 1 second the balance tweens up while the
    /// received label tweens to 0, both over 1 second. At 2 seconds the received label is hidden.
    /// The target CurrentCoin + coinAmount is read when the delayed lambda runs, not at the time of
    /// the call.
    /// </summary>
    public void AddCoin(int coinAmount)
    {
        GameController.Instance.soundManager.PlaySound("Coin");
        receivedCoinCanvasGroup.alpha = 1;
        receivedCoinText.text = coinAmount.ToString();
        DelayedCaller.DelayedCall(this, 1, () =>
        {
            GameController.Instance.soundManager.PlaySound("Coins");
            DOTween.To(() => CurrentCoin, x => CurrentCoin = x, CurrentCoin + coinAmount, 1);
            DOTween.To(() => ReceivedCoin, x => ReceivedCoin = x, 0, 1);
        });
        DelayedCaller.DelayedCall(this, 2, () =>
        {
            receivedCoinCanvasGroup.alpha = 0;
        });
    }
    /// <summary>
    /// The sound plays only while the panel is visible. The received label is hidden immediately.
    /// </summary>
    public void ConsumeCoin(int coinAmount)
    {
        if(Visible)GameController.Instance.soundManager.PlaySound("Coins");
        receivedCoinCanvasGroup.alpha = 0;
        DOTween.To(() => CurrentCoin, x => CurrentCoin = x, CurrentCoin - coinAmount, 1);
    }

    /// <summary>
    /// The loop counts up by one every 0.02 seconds, inclusive of both ends. For example, 100 to
    /// 150 takes 51 steps, about 1 second. The start value is read once, when the loop begins.
    /// </summary>
    IEnumerator AnimateCurrentCoin(int targetValue)
    {
        for (int i = CurrentCoin; i <= targetValue; i++)
        {
            currentCoinText.text = i.ToString();
            yield return new WaitForSeconds(0.02f);
        }
        receivedCoinCanvasGroup.alpha = 0;
    }

    /// <summary>
    /// Kill completes any running tweens on the transform so that repeated beeps do not stack
    /// offsets. From() starts the shake at x = 10 and settles back. The colour runs 10 yoyo loops
    /// of 0.04 seconds, about 0.4 seconds in total, then is forced back to white.
    /// </summary>
    public void Beep()
    {
        GameController.Instance.soundManager.PlaySound("Beep");
        DOTween.Kill(transform, true);
        transform.DOLocalMoveX(10, 0.5f).From().SetEase(Ease.OutElastic);
        DOTween.To(() => currentCoinText.color, x => currentCoinText.color = x, Color.red, 0.04f).SetEase(Ease.Linear).SetLoops(10, LoopType.Yoyo).OnComplete(() =>
        {
            currentCoinText.color = Color.white;
        });
    }

    public int CurrentCoin
    {
        get { return Utilities.ToInt(currentCoinText.text); }
        set
        {
            currentCoinText.text = value.ToString();
        }
    }

    public int ReceivedCoin
    {
        get { return Utilities.ToInt(receivedCoinText.text); }
        set
        {
            receivedCoinText.text = value.ToString();
        }
    }

    public override void Show()
    {
        DOTween.To(() => Alpha, x => Alpha = x, 1, 0.5f);
    }

    public void ShowImmediately()
    {
        Alpha = 1;
    }

    public override void Hide()
    {
        DOTween.To(() => Alpha, x => Alpha = x, 0, 0.5f);
    }
}
