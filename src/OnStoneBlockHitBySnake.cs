/*
 * A snake hitting a stone block deals one hit at once and then, in its own coroutine, level minus
 * one further hits spread over time. These coroutines stop when the
 * "OnDelayedCallerKilleveryCalled" message arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using DG.Tweening;
using KHD;
using GameAnalyticsSDK;
using GameAnalyticsSDK.Setup;

public class OnStoneBlockHitBySnake : MonoBehaviour
{

	private void Awake ()
	{
		Messenger.AddListener<StoneBlock, Snake, Vector2, Vector2> ("OnStoneBlockHitBySnake", Execute);
		
		Messenger.AddListener ("OnDelayedCallerKilleveryCalled", () => {
			StopAllCoroutines ();
		});
	}

	private void Execute (StoneBlock stoneBlock, Snake snake, Vector2 contact, Vector2 velocity)
	{
		StartCoroutine (ExecuteCoroutine (stoneBlock, snake, contact, velocity));
	}

	private IEnumerator ExecuteCoroutine (StoneBlock stoneBlock, Snake snake, Vector2 contact, Vector2 velocity)
	{
		Vector3 lastVelocity = snake.LastVelocity;

		stoneBlock.Hit (contact, lastVelocity);
		float currentTime = Time.time;
		float elapsedTime = 0f;
		// A level 1 snake gets damage 0 and skips the loop. For level 4 with a duration of 0.3,
		// the remaining 3 hits come 0.1 apart.
		float duration = snake.Level / snake.Speed * 0.33f;
		float durationPerHit = duration / (snake.Level - 1);
		int damage = snake.Level - 1;

		while (damage > 0) { 
			// Drains elapsed time in hit-sized steps, so one long frame can deliver several hits
			// at once.
			while (elapsedTime > durationPerHit) {
				elapsedTime -= durationPerHit;
				damage--;
				stoneBlock.Hit (contact, lastVelocity);
			}
			yield return new WaitForEndOfFrame ();
			elapsedTime += Time.time - currentTime;
			currentTime = Time.time;
		}
	}
}
