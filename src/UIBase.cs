/*
 * Root of the game UI: the camera fader, a block switch that stops taps from reaching any panel
 * (through blocksRaycasts on this object's CanvasGroup), and reset or hide calls for every panel.
 */
using UnityEngine;

public class UIBase : MonoBehaviour
{
	public CameraFader fader;

	private bool blocked;

	public bool IsBlocked
	{
		get { return blocked; }
	}

	public void Block()
	{
		SetBlocked(true);
	}

	public void DisBlock()
	{
		SetBlocked(false);
	}

	private void SetBlocked(bool value)
	{
		blocked = value;
		CanvasGroup group = GetComponent<CanvasGroup>();
		if (group == null)
			group = gameObject.AddComponent<CanvasGroup>();
		group.blocksRaycasts = !value;
	}

	public void Reset()
	{
		foreach (UIComponent component in GetComponentsInChildren<UIComponent>(true))
			component.Reset();
	}

	public void HideAll()
	{
		foreach (UIComponent component in GetComponentsInChildren<UIComponent>(true))
			component.Alpha = 0f;
	}
}
