/*
 * Keeps the challenge button in step with saved progress. Every physics step it shows
 * "cleared/total" and switches between the locked and unlocked looks. The isLocked flag makes each
 * switch run only on a change, so tweens are not restarted every step.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class ChallengeButton : UIButton
{
	public TextMeshProUGUI text;
	public Image bar;
	public Image black;
	public Image lockIcon;
	private bool isLocked;

	private void Start()
	{
		// isLocked starts false, so this first Lock applies the locked look in full.
		Lock();
	}

	private void FixedUpdate()
	{
		// For example, 3 cleared of 10 items gives "3/10".
		text.text = GameController.Instance.Data.challengeCleared + "/" + GameController.Instance.challengeData.items.Length;
		if (GameController.Instance.Data.challengeUnlocked)
		{
			Unlock();
		}
		else
		{
			Lock();
		}
	}

	private void Lock()
	{
        if (isLocked)
			return;
		isLocked = true;
        black.gameObject.SetActive(true);
        lockIcon.gameObject.SetActive(true);
        Enabled = false;
        bar.GetComponent<RectTransform>().DOKill();
        bar.GetComponent<RectTransform>().DOAnchorPosX(0, 0);
	}

	private void Unlock()
	{
        if (!isLocked)
			return;
		isLocked = false;
        black.gameObject.SetActive(false);
        lockIcon.gameObject.SetActive(false);
        Enabled = true;
        bar.GetComponent<RectTransform>().DOAnchorPosX(-60, 0);
        // The bar snaps to -60, then sweeps to 60 over 1 s and back, forever; Lock kills this and
        // parks the bar at 0.
        bar.GetComponent<RectTransform>().DOAnchorPosX(60, 1).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
	}
}
