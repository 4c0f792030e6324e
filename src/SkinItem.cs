/*
 * A shop slot that starts locked with the lock sprite and becomes a selectable skin once Unlock
 * gives it SkinData. Selection is shown by toggling overline against outline. Clicking an
 * unlocked, unselected slot broadcasts ON_SKIN_CHANGED with its skin.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SkinItem : UIButton
{
	public const string ON_SKIN_CHANGED = "OnSkinChanged";

	public GameObject outline;
	public GameObject overline;
	public Image icon;

	[NonSerialized]
	public SkinData skinData;

	[Header("Sprites")]
	public Sprite lockedIcon;
	public Sprite facebookIcon;
	public Sprite instagramIcon;

	private bool locked;

	void Awake()
	{
		Icon = lockedIcon;
		locked = true;
		Selected = false;
		OnButtonClicked = OnButtonPressed;
	}

	public void Unlock(SkinData skinData) {
		Selected = false;
		this.skinData = skinData;
		Icon = skinData.headSprite;
		locked = false;
		// The slot is marked selected only when it holds the skin currently in use.
		Selected = GameController.Instance.CurrentSkinData.id == skinData.id;
	}

	public void OnButtonPressed() {
		if (locked) {
			return;
		}
		if (Selected) {
			return;
		}
		transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		transform.DOScale (1f, 0.2f).SetEase (Ease.OutSine);
		GameController.Instance.soundManager.PlaySound("Click");
		Messenger.Broadcast<SkinData> (ON_SKIN_CHANGED, skinData);
	}

	public Sprite Icon {
		set {
			icon.sprite = value;
			// The icon size is the sprite's rect scaled by 1.5; for example, 40x30 becomes 60x45.
			icon.GetComponent<RectTransform>().sizeDelta = new Vector2(value.rect.width * 1.5f, value.rect.height * 1.5f);
		}
	}

	public bool Selected {
		get {
			// Selection is stored only as the overline's active state.
			return overline.activeSelf;
		}
		set {
			if (value) {
				overline.SetActive (true);
				outline.SetActive (false);
			} else {
				overline.SetActive (false);
				outline.SetActive (true);
			}
		}
	}

	public bool Locked {
		get {
			return locked;
		}
	}
}
