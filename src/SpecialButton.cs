/*
 * Button whose three red arrows fade to transparent and back forever, staggered by 0.1 s from
 * arrow 3 to arrow 1 so they pulse in sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SpecialButton : UIButton
{
	public Image redArrow1, redArrow2, redArrow3;

	void Start()
	{
		redArrow3.DOFade(0f, 0.3F).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
		redArrow2.DOFade(0f, 0.3F).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetDelay(0.1f);
		redArrow1.DOFade(0f, 0.3F).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetDelay(0.2f);
	}
}
