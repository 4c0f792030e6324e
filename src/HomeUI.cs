/*
 * Home screen. Start picks the localized share button, starts a bobbing title and wires the play,
 * no-ads purchase, info, challenge and lab buttons. Update shows exactly one of three title images
 * for the current language. Show slides the no-ads button in, and Reset refreshes the best score
 * and the shared button holder.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

public class HomeUI : UIComponent
{
	public const string ON_HOME_PLAY_CLICKED = "OnHomePlayClicked";

	public Image title;
	public Image titleChineseSimplified;
	public Image titleChineseTraditional;
	public TextMeshProUGUI bestScore;
	public UIButton playButton;
	public UIButton noadsButton;
	public UIButton infoButton;
	public ChallengeButton challengeButton;
	public LabButton labButton;
	public ButtonHolder buttonHolder;

	private void Start()
	{
        // Both Chinese languages get one share button and all other languages get the other. On
        // this screen, home and restore are hidden and free gift is shown.
        if (GameController.Instance.Language == GameLanguage.ChineseSimplified || GameController.Instance.Language == GameLanguage.ChineseTraditional)
        {
            buttonHolder.weiboButton.gameObject.SetActive(true);
            buttonHolder.facebookButton.gameObject.SetActive(false);
        }
        else
        {
            buttonHolder.weiboButton.gameObject.SetActive(false);
            buttonHolder.facebookButton.gameObject.SetActive(true);
        }
        buttonHolder.homeButton.gameObject.SetActive(false);
        buttonHolder.freeGiftButton.gameObject.SetActive(true);
        buttonHolder.restoreButton.gameObject.SetActive(false);
		// The title bobs endlessly, 15 units up and back over 0.6 s with a sine ease, relative to
		// its start.
		title.transform.DOLocalMoveY(15, 0.6f).SetEase(Ease.InOutSine).SetRelative(true).SetLoops(-1, LoopType.Yoyo);
		playButton.OnButtonClicked = () =>
		{
            Messenger.Broadcast(ON_HOME_PLAY_CLICKED);
        };
		noadsButton.OnButtonClicked = () =>
		{
			// Input is blocked for the 0.5 s before the first entry of productDatas is bought,
			// then unblocked right after the purchase call returns.
			GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.purchaseManager.PurchaseProduct(GameController.Instance.purchaseManager.productDatas[0]);
                GameController.Instance.ui.DisBlock();
            });
        };
        infoButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.infoUI.Show();
        };
        challengeButton.OnButtonClicked = () =>
        {
            // Challenge and lab follow one pattern: block, show the panel, then unblock after 0.5
            // s so taps cannot land while the panel animates in.
            GameController.Instance.ui.Block();
            GameController.Instance.ui.challengeUI.Show();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.ui.DisBlock();
            });
        };
        labButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            GameController.Instance.ui.labUI.Show();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.ui.DisBlock();
            });
        };
    }

    private void Update()
    {
        // Runs every frame, so a language change swaps the title without reopening the screen. All
        // three images are hidden first, then one is shown.
        title.gameObject.SetActive(false);
        titleChineseSimplified.gameObject.SetActive(false);
        titleChineseTraditional.gameObject.SetActive(false);
        if (GameController.Instance.Language == GameLanguage.ChineseSimplified)
        {
            titleChineseSimplified.gameObject.SetActive(true);
        }
        else if(GameController.Instance.Language == GameLanguage.ChineseTraditional)
        {
            titleChineseTraditional.gameObject.SetActive(true);
        }
        else
        {
            title.gameObject.SetActive(true);
        }
    }
    public override void Show()
	{
		base.Show();
		// The button snaps to y 274 at once, then after 0.5 s slides down to -0.85 × safeArea.y.
		// For example, a safe-area offset of 40 ends at -34.
		noadsButton.GetComponent<RectTransform>().DOAnchorPosY(274, 0);
		noadsButton.GetComponent<RectTransform>().DOAnchorPosY(-Screen.safeArea.y * 0.85f, 0.5f).SetEase(Ease.Linear).SetDelay(0.5f);
	}

	public override void Reset()
	{
		bestScore.text = GameController.Instance.Data.bestScore.ToString();
        buttonHolder.Reset();
    }
}
