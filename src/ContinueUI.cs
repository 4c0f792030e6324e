/*
 * Runs a ten-second "continue?" countdown with a continue button and a close button. Show fades
 * the panel in and, 0.2 seconds later, starts the PlayCount coroutine. That coroutine ticks once
 * per second and broadcasts the close message when it runs out. Either button cancels the pending
 * start and the countdown before broadcasting its own message after 0.5 seconds. Hide also cancels
 * both.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;

public class ContinueButton : MonoBehaviour
{
    public TextMeshProUGUI count;
    public TextMeshProUGUI text;
    public UIButton uiButton;
    public System.Action OnButtonClicked;

    void Awake()
    {
        // Both idle animations loop forever (-1) with yoyo. The Y bounce is relative, so it swings
        // 20 units below wherever the text sits.
        text.transform.DOScale(1.05f, 0.5f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        text.transform.DOLocalMoveY(-20, 0.2f).SetRelative().SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);

        uiButton.OnButtonClicked = () =>
        {
            if (OnButtonClicked != null)
                OnButtonClicked();
        };
    }

    /// <summary>
    /// The number restarts from scale zero on every tick, so each second pops in anew.
    /// </summary>
    public void ShowCount(int secondsLeft)
    {
        count.transform.localScale = Vector3.zero;
        count.text = secondsLeft.ToString();
        count.transform.DOScale(1f, 0.2f).SetEase(Ease.OutSine);
        GameController.Instance.soundManager.PlaySound("Count");
    }
}

public class ContinueUI : UIComponent
{
    public const string ON_CONTINUE_CLOSE_CLICKED = "OnContinueCloseClicked";

    public ContinueButton continueButton;
    public UIButton closeButton;
    Coroutine coroutine;

    void Start()
    {
        // KillOf(this) cancels the delayed start from Show if it has not fired yet. StopCoroutine
        // ends a countdown already running, so the close message is not sent twice.
        closeButton.OnButtonClicked = () =>
        {
            DelayedCaller.KillOf(this);
            if (coroutine != null) StopCoroutine(coroutine);
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                Messenger.Broadcast(ON_CONTINUE_CLOSE_CLICKED);
            });
        };
        // Continue also blocks UI input before it cancels and broadcasts.
        continueButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            DelayedCaller.KillOf(this);
            if (coroutine != null) StopCoroutine(coroutine);
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                Messenger.Broadcast("DoContinueGame");
            });
        };
    }

    public override void Show()
    {
        Fade(1, 0.2f, 0);
        // The label is preset to "10" so the old number does not flash before the first tick 0.2
        // seconds later.
        continueButton.count.text = "10";
        continueButton.transform.localScale = Vector3.zero;
        closeButton.transform.localScale = Vector3.zero;
        continueButton.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack);
        DelayedCaller.DelayedCall(this, 0.2f, () =>
        {
            coroutine = StartCoroutine(PlayCount());
        });
    }

    /// <summary>
    /// The loop ticks 10 down to 1, one second each, so the timeout broadcast comes about 10
    /// seconds after the start. The close button pops in only on the first tick.
    /// </summary>
    IEnumerator PlayCount()
    {
        int count = 10;
        while(count > 0)
        {
            continueButton.ShowCount(count);
            if(count == 10)
            {
                closeButton.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack);
            }
            yield return new WaitForSeconds(1f);
            count--;
        }
        Messenger.Broadcast(ON_CONTINUE_CLOSE_CLICKED);
    }

    public override void Hide()
    {
        Fade(0, 0.3f, 0);
        DelayedCaller.KillOf(this);
        if (coroutine != null) StopCoroutine(coroutine);
        continueButton.transform.DOScale(0, 0.3f).SetEase(Ease.InBack);
        closeButton.transform.DOScale(0, 0.3f).SetEase(Ease.InBack);
    }

    public override void Reset()
    {
    }
}
