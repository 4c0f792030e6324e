/*
 * An ad-reward button that works only while Enabled is true. A click then plays a
 * shrink-and-bounce tween and a click sound, and calls OnButtonClicked. The Enabled setter
 * recolors the icon, coin, text and background to show the current state.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AdsButton : MonoBehaviour
{
	public System.Action OnButtonClicked;
	public TextMeshProUGUI text;
	public Image background;
	public Image icon;
	public Image coin;

	public Button button;

	private bool isEnabled = true;

	private void Awake()
	{
		// The guard reads Enabled when the click happens, so a disabled button ignores the click
		// with no animation or sound.
		button.onClick.AddListener ((() => {
			if (! Enabled) {
				return;
			}
			transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
			transform.DOScale (1f, 0.2f).SetEase (Ease.OutSine);
			GameController.Instance.soundManager.PlaySound("Click");
			if ( OnButtonClicked != null )
			{
				OnButtonClicked();
			}
		}));
	}

	public int Reward {
		set {
			// Write-only; a reward of 50 shows as "+50".
			text.text = "+" + value;
		}
	}

	public bool Enabled {
		get {
			return isEnabled;
		}
		set {
			if (value) {
				icon.color = Color.white;
				coin.color = Color.white;
				text.color = Color.white;
				background.color = Utilities.ToColor("#ED5628FF");
			} else {
				icon.color = Utilities.ToColor("#4d5a6d");
				coin.color = Utilities.ToColor("#4d5a6d");
				text.color = Utilities.ToColor("#4d5a6d");
				background.color = Utilities.ToColor("#39475c");
			}
			isEnabled = value;
		}
	}
}
