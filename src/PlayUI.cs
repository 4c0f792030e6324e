/*
 * In-game HUD. Reset restores the coin and best-score labels and hides the goal, success and quick
 * hand elements. StartCount runs a three-second countdown that ends by popping in the quick hand.
 * SetNormalMode and SetChallengeMode switch between the score labels and the stage and progress
 * labels. SetCoin, SetScore and SetLevel update a label and pulse it from 1.5 scale back to 1.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class PlayUI : UIComponent
{
    public GameTextSet goalText;
    public GameTextSet successText;

    public TextMeshProUGUI score;
    public TextMeshProUGUI stage;
    public TextMeshProUGUI challengeScore;
    public TextMeshProUGUI bestScore;
    public TextMeshProUGUI coins;
    public TextMeshProUGUI level;
    public TextMeshProUGUI count;
    public TextMeshProUGUI goal;
    public TextMeshProUGUI success;
    public QuickHand quickHand;
    public DragGuide dragGuide;
    public ItemIndicator itemIndicator;
    public TouchListener touchListener;
    public BarController barController;

    [Header("GameText")]
    public GameTextSet stageGameTextData;

    [Header("GameFontData")]
    public GameFontData gameFontData;
    
    private void Awake()
    {
        // The count label starts invisible, and each countdown step scales it up and then back to
        // zero.
        count.transform.localScale = Vector3.zero;

        // The quick hand button opens the quick item panel.
        quickHand.button.onClick.AddListener(() => GameController.Instance.ui.quickItemUI.Show());
    }

    public override void Reset()
    {
        coins.text = GameController.Instance.Coin.ToString();
        bestScore.text = GameController.Instance.Data.bestScore.ToString();
        goal.gameObject.SetActive(false);
        success.gameObject.SetActive(false);
        quickHand.gameObject.SetActive(false);
        barController.Reset();

        score.text = "0";
    }

    public void StartCount()
    {
        // A coroutine can't be started on an inactive GameObject, so the object is activated
        // first.
        if(gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

        StartCoroutine(StartCountCoroutine());
    }

    public void SetNormalMode()
    {
        score.gameObject.SetActive(true);
        bestScore.gameObject.SetActive(true);
        challengeScore.gameObject.SetActive(false);
        stage.gameObject.SetActive(false);
    }

    public void SetChallengeMode()
    {
        score.gameObject.SetActive(false);
        bestScore.gameObject.SetActive(false);
        challengeScore.gameObject.SetActive(true);
        stage.gameObject.SetActive(true);
        
        // The stage label is the localized stage word plus the challenge index; the progress label
        // is start level over goal level, e.g. 1/5.
        stage.text = stageGameTextData.GetTextByFontData(gameFontData) + " " + GameController.Instance.challengeDataItem.index;
        challengeScore.text = GameController.Instance.challengeDataItem.startLevel + "/" + GameController.Instance.challengeDataItem.goalLevel;
    }

    IEnumerator StartCountCoroutine()
    {
        // In challenge mode the goal line stays up during the countdown and is hidden when it
        // ends; the sprite tag puts an inline sprite before the goal count.
        if (GameController.Instance.currentMode == GameMode.Challenge)
        {
            goal.text = goalText.Text.ToUpper() + " : <sprite=1> x" + GameController.Instance.challengeDataItem.goalLevel;
            goal.gameObject.SetActive(true);
        }

        GameController.Instance.soundManager.PlaySound("Count");

        count.text = "3";
        // Each digit pops in over 0.1 s and shrinks away after a 0.9 s delay, so it is gone just
        // as the 1 s wait ends and the next digit appears.
        count.transform.DOScale(1, 0.1f).SetEase(Ease.OutSine);
        count.transform.DOScale(0, 0.1f).SetEase(Ease.InSine).SetDelay(0.9f);

        yield return new WaitForSeconds(1);
        
        GameController.Instance.soundManager.PlaySound("Count");

        count.text = "2";
        count.transform.DOScale(1, 0.1f).SetEase(Ease.OutSine);
        count.transform.DOScale(0, 0.1f).SetEase(Ease.InSine).SetDelay(0.9f);

        yield return new WaitForSeconds(1);

        GameController.Instance.soundManager.PlaySound("Count");

        count.text = "1";
        count.transform.DOScale(1, 0.1f).SetEase(Ease.OutSine);
        count.transform.DOScale(0, 0.1f).SetEase(Ease.InSine).SetDelay(0.9f);

        yield return new WaitForSeconds(1);

        // After three seconds the goal hint is removed and the quick hand grows from zero with an
        // overshooting ease.
        goal.gameObject.SetActive(false);
        quickHand.gameObject.SetActive(true);
        quickHand.transform.localScale = Vector3.zero;
        quickHand.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);
    }

    public void ShowSuccess()
    {
        success.text = successText.Text.ToUpper() + " : <sprite=1> x" + GameController.Instance.challengeDataItem.goalLevel;
        success.gameObject.SetActive(true);
    }

    public void SetCoin(int value)
    {
        coins.text = value.ToString();
        // The label jumps to 1.5 scale, then eases back to 1 over 0.5 s, so each change reads as a
        // pulse.
        coins.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        coins.transform.DOScale(1, 0.5f).SetEase(Ease.OutSine);
    }

    public void SetScore(int value)
    {
        score.text = value.ToString();
        score.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        score.transform.DOScale(1, 0.5f).SetEase(Ease.OutSine);
    }

    public void SetLevel(int value)
    {
        // Rich text prefixes a bold, enlarged X, so a value of 3 shows as X3.
        level.text = "<size='50'><b>X</b></size>" + value;
        level.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        level.transform.DOScale(1, 0.5f).SetEase(Ease.OutSine);
    }
}
