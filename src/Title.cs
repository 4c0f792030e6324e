/*
 * Makes the title's eyes blink. Blink runs on two repeating schedules offset by 0.2 seconds,
 * giving a double blink every 2.3 seconds.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Title : MonoBehaviour {
	public Image leftEye;
	public Image rightEye;
	void Awake () {
		InvokeRepeating("Blink", 0.1f, 2.3f);
		InvokeRepeating("Blink", 0.3f, 2.3f);
	}
	
	/// <summary>
	/// Each eye closes over 0.1 seconds, then reopens after a 0.1-second delay.
	/// </summary>
	void Blink () {
		leftEye.transform.DOScaleY(0, 0.1f).SetEase(Ease.InSine);
		leftEye.transform.DOScaleY(1, 0.1f).SetEase(Ease.OutSine).SetDelay(0.1f);
		rightEye.transform.DOScaleY(0, 0.1f).SetEase(Ease.InSine);
		rightEye.transform.DOScaleY(1, 0.1f).SetEase(Ease.OutSine).SetDelay(0.1f);
	}
}
