using UnityEngine;
using DG.Tweening;

public class DoStartHome : MonoBehaviour {

	void Awake () 
	{
		Messenger.AddListener("DoStartHome",Execute);
	}

	void Execute () 
	{
        DelayedCaller.KillEvery();

		GameController.Instance.currentState = GameState.Home;
        
        GameController.Instance.ui.Block ();

        GameController.Instance.ui.fader.Alpha = 1f;

		GameController.Instance.ui.homeUI.Show();
        GameController.Instance.ui.homeUI.Alpha = 1f;

		GameController.Instance.ui.coinUI.ShowImmediately();

		GameController.Instance.ui.fader.FadeIn(0.5f);

        DelayedCaller.DelayedCall(0.5f, delegate()
        {
            GameController.Instance.ui.DisBlock();
        }, false, false);
	}
}
