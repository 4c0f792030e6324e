/*
 * Blinks the CanvasGroup on its own object by toggling alpha about every 0.1 s; any alpha at or
 * below 0.9 becomes 1.
 */
using UnityEngine;

public class CanvasGroupBlinker : MonoBehaviour
{
	CanvasGroup canvasGroup;

	float elapsedTime;

	void Start ()
	{
		canvasGroup = GetComponent<CanvasGroup> ();
	}

	void Update ()
	{
		elapsedTime += Time.deltaTime;

		if (elapsedTime > 0.1f) {
			elapsedTime = 0f;
		
			if (canvasGroup.alpha > 0.9f)
				canvasGroup.alpha = 0f;
			else
				canvasGroup.alpha = 1f;

		}
	}
}
