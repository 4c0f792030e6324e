using UnityEngine;
using DG.Tweening;

public class DoShowContinue : MonoBehaviour {
	
	void Awake () 
	{
		Messenger.AddListener("DoShowContinue",Execute);
	}

	public void Execute () 
	{
        DelayedCaller.KillEvery();

		GameController.Instance.currentState = GameState.Continue;
        GameController.Instance.bar.currentState = Bar.BarState.Inactive;
        GameController.Instance.ui.Block ();
        GameController.Instance.ui.continueUI.Show ();
		DelayedCaller.DelayedCall(0.5f,delegate 
		{
            GameController.Instance.ui.DisBlock();

        }, false, false);
	}
}
