/*
 * Challenge selection screen that slides in from the right. Awake parks the holder at x 1080, and
 * Start builds the item grid once. Each Show refreshes item states, slides the holder in and
 * updates the cleared count and the snake preview. Hide slides the holder back out and fades the
 * screen late.
 */
using UnityEngine;
using DG.Tweening;


public class ChallengeUI : UIComponent
{
    public ChallengeItemHolder challengeItemHolder;
    public SnakeDisplayer snakeDisplayer;
    public UIButton backButton;
    public RectTransform holder;
    public TMPro.TextMeshProUGUI stageText;

    void Awake()
    {
        // Input stays blocked for 0.5 s, the length of the slide-out in Hide.
        backButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            Hide();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.ui.DisBlock();
            }, false);
        };

        holder.DOAnchorPosX(1080, 0);
    }

    void Start()
    {
        challengeItemHolder.Initialize(GameController.Instance.challengeData);
    }

    public override void Reset()
    {

    }

    public override void Show()
    {
        GameController.Instance.ui.challengeIconUI.Show();
        challengeItemHolder.Refresh();

        holder.DOAnchorPosX(1080, 0);
        holder.DOAnchorPosX(0, 0.5f).SetEase(Ease.OutBack);

        Fade(1, 0.2f, 0);

        // Shows cleared over total, such as "3/10".
        stageText.text = GameController.Instance.Data.challengeCleared + "/" + GameController.Instance.challengeData.items.Length;

        // The preview uses the start level of the next challenge. The index is clamped to the last
        // item, so with 10 challenges all cleared it reads item 9.
        snakeDisplayer.Setup(GameController.Instance.challengeData.items[Mathf.Min((int)GameController.Instance.Data.challengeCleared, GameController.Instance.challengeData.items.Length - 1)].startLevel, GameController.Instance.CurrentSkinData);
    }

    public override void Hide()
    {
        GameController.Instance.ui.challengeIconUI.Hide();
        holder.DOAnchorPosX(1080, 0.5f).SetEase(Ease.InBack);
        // The 0.25 s fade starts halfway through the 0.5 s slide, so both end together.
        DelayedCaller.DelayedCall(0.25f, () =>
        {
            Fade(0, 0.25f, 0);
        }, false);
    }
}
