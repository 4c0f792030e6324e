/*
 * A purchase button that works like the ad button. Clicks animate, play a sound and invoke
 * OnButtonClicked only while Enabled is true. The Enabled setter swaps the graphics between two
 * color sets.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BuyButton : MonoBehaviour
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

	public int Price {
		set {
			// Write-only; shows the bare number, so a price of 250 renders as "250" with no
			// prefix.
			text.text = value.ToString();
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
				background.color = Utilities.ToColor("#4481C6FF");
			} else {
				icon.color = Utilities.ToColor("#868687");
				coin.color = Utilities.ToColor("#868687");
				text.color = Utilities.ToColor("#868687");
				background.color = Utilities.ToColor("#515253");
			}
			// The flag is stored after recoloring, so the getter and the click guard match the
			// last value assigned.
			isEnabled = value;
		}
	}
}
