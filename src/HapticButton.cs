/*
 * Toggles the global haptic setting on click and redraws the icon from that setting on every fixed
 * step, so the icon also follows changes made elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class HapticButton : MonoBehaviour {
	public Sprite on;
	public Sprite off;
	public UIButton uiButton;
    Image image;

    void Awake()
    {
        image = GetComponent<Image>();
        uiButton.OnButtonClicked = () =>
        {
            GameController.Instance.Haptic = !GameController.Instance.Haptic;
        };
    }

    void FixedUpdate()
    {
        if (GameController.Instance.Haptic)
        {
            image.sprite = on;
        }
        else
        {
            image.sprite = off;
        }
    }
}
