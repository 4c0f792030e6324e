/*
 * Popup that rolls through random locked skins and offers the last one shown. Show slides the
 * holder in from above, hides both buttons and starts RollSkin. RollSkin swaps in a random locked
 * skin with a growing pause, then plays the unlock sound, pops the buttons in and reports the
 * final skin through OnRollFinished. Use broadcasts that skin as the new one and hides the popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class SkinPopupUI : UIComponent
{
	public const string ON_SKIN_UNLOCKED = "OnSkinUnlocked";

	public GameObject holder;

	public UIButton closeButton;

	public UIButton useButton;

	public Image icon;

	public Action<SkinData> OnRollFinished;

	SkinData skinData;

	void Awake()
	{
		closeButton.OnButtonClicked = Hide;

		useButton.OnButtonClicked = delegate
		{
			Messenger.Broadcast<SkinData>(SkinItem.ON_SKIN_CHANGED, skinData);

			Hide();
		};
	}

	public override void Reset()
	{

	}

	public override void Show()
	{
		gameObject.SetActive(true);

		closeButton.transform.DOScale(0f, 0f);
		useButton.transform.DOScale(0f, 0f);

		Fade(1f, 0.25f, 0f);

		// The holder starts at y 600 and eases to 100; Hide sends it back to 600.
		holder.transform.localPosition = new Vector2(0f, 600f);
		holder.transform.DOLocalMoveY(100f, 0.5f).SetEase(Ease.OutBack);

		StartCoroutine(RollSkin());
	}

	public IEnumerator RollSkin()
	{
		SkinData[] lockedSkins = GameController.Instance.GetLockedSkinDatas ();

		skinData = null;

		float delay = 0.01f;

		// The delay grows by 10% per step from 0.01 s, so 0.01 × 1.1^31 ≈ 0.192 still runs and the
		// loop ends after 32 skins.
		while(delay < 0.20f)
		{
			yield return new WaitForSeconds(delay);

			// Random.Range with int bounds excludes the upper bound, so the index stays inside the
			// array.
			skinData = lockedSkins[UnityEngine.Random.Range(0, lockedSkins.Length)];

			Sprite spr = skinData.largeSprite;

			icon.sprite = spr;

			icon.GetComponent<RectTransform>().sizeDelta = new Vector2(spr.rect.width, spr.rect.height);

			delay *= 1.1f;

			GameController.Instance.soundManager.PlaySound("Roll");
		}

		GameController.Instance.soundManager.PlaySound("Unlock");

		closeButton.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack);
		useButton.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack);

		if(OnRollFinished != null)
			OnRollFinished(skinData);
	}

	public override void Hide()
	{
		Fade(0f, 0.25f, 0.25f);

		holder.transform.DOLocalMoveY(600f, 0.5f).SetEase(Ease.InBack);
	}
}
