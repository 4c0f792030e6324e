/*
 * Closing the continue offer cancels every pending delayed call, blocks input and hides the offer,
 * then broadcasts "DoShowResult" half a second later.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SocialPlatforms;

public class OnContinueCloseClicked : MonoBehaviour
{
	private void Awake ()
	{
		Messenger.AddListener ("OnContinueCloseClicked", Execute);
	}

	private void Execute ()
	{
		DelayedCaller.KillEvery ();
		GameController.Instance.ui.Block ();
		GameController.Instance.ui.continueUI.Hide ();

		DelayedCaller.DelayedCall (0.5f, () => {
			Messenger.Broadcast ("DoShowResult");
		});
	}
}
