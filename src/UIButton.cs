/*
 * Tappable UI element. A tap arrives through IPointerClickHandler, so subclasses may declare their
 * own Awake/Start/OnEnable freely. An enabled button punches its scale, plays "Click" and calls
 * OnButtonClicked; a disabled one ignores taps.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButton : MonoBehaviour, IPointerClickHandler
{
	public System.Action OnButtonClicked;

	private bool isEnabled = true;

	public bool Enabled
	{
		get { return isEnabled; }
		set { isEnabled = value; }
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (!Enabled)
			return;
		transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		transform.DOScale(1f, 0.2f).SetEase(Ease.OutSine);
		SoundManager soundManager = FindObjectOfType<SoundManager>();
		if (soundManager != null)
			soundManager.PlaySound("Click");
		if (OnButtonClicked != null)
			OnButtonClicked();
	}
}
