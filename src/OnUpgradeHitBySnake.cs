/*
 * Collecting an upgrade pickup hides it and raises the snake level once per upgrade level, 0.05
 * apart, then checks the challenge goal.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class OnUpgradeHitBySnake : MonoBehaviour
{

	private void Awake ()
	{
		Messenger.AddListener<Upgrade,Snake> ("OnUpgradeHitBySnake", Execute);
	}

	private void Execute (Upgrade upgrade, Snake snake)
	{
		upgrade.gameObject.SetActive (false);
		GameController.Instance.soundManager.PlaySound ("LevelUp");

		for(int i = 0; i < upgrade.Level; i++){
			DelayedCaller.DelayedCall (i * 0.05f , () => {
				GameController.Instance.SnakeLevel++;
			});
		}

		// Runs after the last increment: with level 3 the raises happen at 0, 0.05 and 0.1, and
		// the goal check waits until 0.15.
		DelayedCaller.DelayedCall (upgrade.Level * 0.05f , () => {
			if (GameController.Instance.currentMode == GameMode.Challenge && GameController.Instance.SnakeLevel >= GameController.Instance.challengeDataItem.goalLevel) {
				Messenger.Broadcast ("OnChallengeSucceed");
			}
		});
	}
}
