/*
 * Schedules callbacks as DOTween delayed calls and keeps a static list of the cancellable ones,
 * each tagged with an owner object. They can then be killed by owner, by callback or all at once.
 * Calls made with dontKill are never listed, so nothing here can cancel them.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class DelayedCaller: MonoBehaviour {
	public const string ON_DELAYED_CALLER_KILLEVERY_CALLED = "OnDelayedCallerKilleveryCalled";

	private class DelayedCallerTween {
		public object refer;
		public Tween tween;
	}

	private static List<DelayedCallerTween> tweens = new List<DelayedCallerTween>();

	/// <summary>
	/// A negative delay is clamped to zero; isLoop makes the call repeat forever.
	/// </summary>
	public static void DelayedCall(object refer, float time, TweenCallback callBack, bool isLoop = false, bool dontKill = false, bool ignoreTimeScale = false)
	{
		if(time < 0f)
			time = 0f;

		var tween = DOVirtual.DelayedCall(time, callBack, ignoreTimeScale).SetLoops(isLoop ? -1 : 0);

		if(!dontKill)
		{
			DelayedCallerTween delayedCallerTween = new DelayedCallerTween();

			delayedCallerTween.refer = refer;

			delayedCallerTween.tween = tween;

			tween.OnComplete(() => tweens.Remove(delayedCallerTween));

			tweens.Add(delayedCallerTween);
		}
	}

	/// <summary>
	/// Calls made without an owner are tagged with the private list itself, so only KillEvery or
	/// Kill by callback reach them.
	/// </summary>
	public static void DelayedCall(float time, TweenCallback callBack, bool isLoop = false, bool dontKill = false)
	{
		DelayedCall(tweens, time, callBack, isLoop, dontKill);
	}

	public static void KillOf(object refer)
	{
		// Walking backwards lets RemoveAt drop entries without skipping the one after.
		for (int i = tweens.Count - 1; i >= 0; i--) {
			if(tweens[i].refer == refer)
			{
				tweens[i].tween.Kill();
				tweens.RemoveAt(i);
			}
		}
	}

	public static void KillEvery()
	{
		for (int i = tweens.Count - 1; i >= 0; i--) {
			tweens[i].tween.Kill();
			tweens.RemoveAt(i);
		}
		Messenger.Broadcast(ON_DELAYED_CALLER_KILLEVERY_CALLED);
	}

	public static void Kill(TweenCallback callBack)
	{
		for (int i = tweens.Count - 1; i >= 0; i--) {
			if(tweens[i].tween.onStepComplete == callBack)
			{
				tweens[i].tween.Kill();
				tweens.RemoveAt(i);
			}
		}
	}
}
