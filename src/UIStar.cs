/*
 * Decorates a star image with a random size, an endless rotation and a flicker.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIStar : MonoBehaviour {
	Image image;

    void Awake()
    {
        image = GetComponent<Image>();
		image.rectTransform.DOScale(Random.Range(0.2f, 0.8f), 0);
        // The star turns a full 360 degrees in a random direction, taking 2 to 6 seconds per turn,
        // and restarts forever.
        image.rectTransform.DORotate(new Vector3(0, 0, Random.value < 0.5f ? 360 : -360), Random.Range(2f, 6f), RotateMode.LocalAxisAdd).SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Alpha alternates between 1 and 0.5 on every frame. Any starting alpha other than 1 becomes 1
    /// on the first frame.
    /// </summary>
    void Update()
    {
        if(image.color.a == 1)
        {
            image.color = new Color(1, 1, 1, 0.5f);
        }
        else
        {
            image.color = new Color(1, 1, 1, 1);
        }
    }
}
