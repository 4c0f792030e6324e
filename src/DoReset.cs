using UnityEngine;

public class DoReset : MonoBehaviour {

	void Awake () 
	{
		Messenger.AddListener("DoReset",Execute);
	}

	public void Execute () 
	{
        DelayedCaller.KillEvery();

        GameController.Instance.currentState = GameState.Ready;

        GameController.Instance.Reset();
		GameController.Instance.ui.Reset();
        GameController.Instance.ui.HideAll();
        GameController.Instance.ui.playUI.SetLevel(1);
        GameController.Instance.ui.playUI.dragGuide.Show();

        GameController.Instance.bar.Reset();
    }
}
