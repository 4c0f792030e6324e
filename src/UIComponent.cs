/*
 * Base of every UI panel: its alpha lives on a CanvasGroup on the same object. Any alpha above 0
 * activates the object and alpha 0 deactivates it, so a hidden panel neither shows nor takes taps.
 */
using DG.Tweening;
using UnityEngine;

public abstract class UIComponent : MonoBehaviour
{
	private CanvasGroup canvasGroup;
	private Tween fade;

	private CanvasGroup Group
	{
		get
		{
			if (canvasGroup == null)
				canvasGroup = GetComponent<CanvasGroup>();
			if (canvasGroup == null)
				canvasGroup = gameObject.AddComponent<CanvasGroup>();
			return canvasGroup;
		}
	}

	public float Alpha
	{
		get { return Group.alpha; }
		set
		{
			Group.alpha = value;
			gameObject.SetActive(value > 0f);
		}
	}

	public bool Visible
	{
		get { return gameObject.activeInHierarchy && Alpha > 0f; }
	}

	public float X
	{
		get { return transform.localPosition.x; }
		set { transform.localPosition = new Vector3(value, transform.localPosition.y, transform.localPosition.z); }
	}

	public void Fade(float alpha, float duration, float delay = 0)
	{
		if (fade != null)
			fade.Kill();
		fade = DOTween.To(() => Alpha, x => Alpha = x, alpha, duration).SetDelay(delay);
	}

	public virtual void Show()
	{
		if (fade != null)
			fade.Kill();
		Alpha = 1f;
	}

	public virtual void Hide()
	{
		if (fade != null)
			fade.Kill();
		Alpha = 0f;
	}

	public abstract void Reset();
}
