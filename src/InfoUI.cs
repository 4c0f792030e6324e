/*
 * Info panel with three policy link buttons, sign-in and sign-out buttons and a close button. It
 * slides in from above with a fade and leaves the same way.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class InfoUI : UIComponent
{
	/// <summary>
	/// Addresses are editable in the inspector; the three link buttons open them.
	/// </summary>
	[Header("Link")]
	public string privacyLink = "http://games.example/en/PrivacyPolicy.html";
	public string termsLink = "http://games.example/en/TermsOfService.html";
	public string adLink = "http://games.example/en/AdvertisingChoices.html";

	[Header("Components")]
	public Transform holder;
	public UIButton closeButton;
	public UIButton privacyButton;
	public UIButton termsButton;
	public UIButton adButton;

	public UIButton signinButton;
	public UIButton signoutButton;

	private void Start()
	{
		// Each link opens 0.5 s after the click, not at once.
		privacyButton.OnButtonClicked = () =>
		{
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                Application.OpenURL(privacyLink);
            });
        };
		termsButton.OnButtonClicked = () =>
		{
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                Application.OpenURL(termsLink);
            });
        };
		adButton.OnButtonClicked = () =>
		{
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                Application.OpenURL(adLink);
            });
        };

		// Both buttons only call the social manager. Here sign-in starts visible and sign-out
		// hidden, and nothing in this class swaps them afterwards.
		signinButton.OnButtonClicked = () =>
		{
			GameController.Instance.socialManager.Login();
		};
		signoutButton.OnButtonClicked = () =>
		{
			GameController.Instance.socialManager.Logout();
		};

		signinButton.gameObject.SetActive(true);
		signoutButton.gameObject.SetActive(false);
	}

	public override void Reset()
	{
		// The close handler is assigned in Reset, so it is only set once Reset has run.
		closeButton.OnButtonClicked = Hide;
	}

	public override void Show()
	{
		gameObject.SetActive(true);
		Fade(1f, 0.25f);

		// The holder starts 600 units up and drops to 0 with an overshoot; Hide reverses this with
		// an ease-in.
		holder.transform.localPosition = new Vector2(0, 600);
		holder.transform.DOLocalMoveY(0, 0.5f).SetEase(Ease.OutBack);
	}

	public override void Hide()
	{
		Fade(0f, 0.25f, 0.25f);

		holder.transform.DOLocalMoveY(600, 0.5f).SetEase(Ease.InBack);
	}
}
