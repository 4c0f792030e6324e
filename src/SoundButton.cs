/*
 * Toggles the global sound setting on click and redraws the icon from that setting on every fixed
 * step, so the icon also follows changes made elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {
	public Sprite on;
	public Sprite off;
	public UIButton uiButton;
    Image image;

    void Awake () {
        image = GetComponent<Image>();
        uiButton.OnButtonClicked = () =>
        {
            GameController.Instance.Sound = !GameController.Instance.Sound;
        };
    }

    void FixedUpdate()
    {
        if (GameController.Instance.Sound)
        {
            image.sprite = on;
        }
        else
        {
            image.sprite = off;
        }
    }
}
