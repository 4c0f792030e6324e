/*
 * Moves the bar horizontally by following the pointer while the mouse button is held. Each frame
 * the pointer is turned into a world point. A press records the bar's x and the pointer's x as
 * anchors. While the button is held, the bar is placed at its anchor plus 1.5 times the pointer's
 * travel, clamped to ±4.5. Presses are ignored while the quick item panel is visible, and nothing
 * happens while the bar is inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameAnalyticsSDK;

public class BarController : MonoBehaviour
{
    public Image controller;
    public Bar bar;
    
    public System.Action OnTouchDown;
    /// <summary>
    /// Set on a press and cleared on release or by Reset; the bar follows the pointer only while
    /// this is set.
    /// </summary>
    bool isDowned = false;
    float pressedBarX;
    float pressedMouseX;
    float target;

    public void Reset()
    {
        isDowned = false;
        controller.rectTransform.DOLocalMoveX(0, 0);
    }
    
    private void Update ()
    {
        Vector3 touchPosition = GameController.Instance.gameCamera.CameraComponent.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));

        if (bar.currentState == Bar.BarState.Inactive)
        {
            return;
        }

		if (Input.GetMouseButtonDown(0))
        {
            if (GameController.Instance.ui.quickItemUI.Visible)
            {
                return;
            }

            isDowned = true;

            pressedBarX = bar.X;
            pressedMouseX = touchPosition.x;

            if (OnTouchDown != null)
            {
                OnTouchDown();
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            isDowned = false;
        }

        if (!isDowned)
        {
            return;
        }
        
        float delta = touchPosition.x - pressedMouseX;
        // Amplifies the drag, so moving the pointer 2 units moves the bar 3 units.
        delta *= 1.5f;

        target = pressedBarX + delta;

        float limit = 4.5f;

        // On hitting the clamp, both anchors are reset to the limit and the current pointer, so
        // reversing moves the bar at once instead of first winding back the overshoot. For
        // example, anchor 4 with +1 pointer travel gives 5.5, which clamps to 4.5; moving back 0.2
        // then gives 4.2.
        if (target < -limit)
        {
            pressedMouseX = touchPosition.x;
            pressedBarX = -limit;
            target = -limit;
        }
            
        if (target > limit)
        {
            pressedMouseX = touchPosition.x;
            pressedBarX = limit;
            target = limit;
        }

        bar.X = target;
    }
}
