/*
 * Receives pointer down and up events from the EventSystem for this object. It tracks in OnTouched
 * whether the object is being pressed and forwards each event to the optional OnTouchDown and
 * OnTouchUp callbacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    bool onTouched = false;

    public System.Action OnTouchDown;
    public System.Action OnTouchUp;

    public void OnPointerDown(PointerEventData eventData)
    {
        onTouched = true;

        if (OnTouchDown != null)
        {
            OnTouchDown();
        }
    }

    /// <summary>
    /// The EventSystem sends pointer up to the object that received the down, even when the release
    /// happens elsewhere, so onTouched clears after each press.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        onTouched = false;

        if (OnTouchUp != null)
        {
            OnTouchUp();
        }
    }

    public bool OnTouched
    {
        get
        {
            return onTouched;
        }
    }
}
