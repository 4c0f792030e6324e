/*
 * Starting play from the home screen cancels pending delayed calls and blocks input, then after
 * 0.3 seconds hides the home screen and broadcasts "DoStartNormalMode".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SocialPlatforms;

public class OnHomePlayClicked : CoroutineCommand
{

	private void Awake ()
	{
		Messenger.AddListener ("OnHomePlayClicked", StartExecute);
	}

	protected override IEnumerator Execute ()
	{
		DelayedCaller.KillEvery ();
		GameController.Instance.ui.Block ();
		yield return new WaitForSeconds (0.3f);
		GameController.Instance.ui.homeUI.Alpha = 0;
		Messenger.Broadcast ("DoStartNormalMode");
	}
}
