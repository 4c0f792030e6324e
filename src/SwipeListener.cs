/*
 * Detects horizontal swipes from the primary pointer. On release outside the top and bottom dead
 * zones, a move of more than 30 pixels fires OnSwipeLeft for a leftward drag and OnSwipeRight
 * otherwise.
 */
using UnityEngine;

public class SwipeListener : MonoBehaviour
{
	public System.Action OnSwipeLeft;
	public System.Action OnSwipeRight;
	public Vector2 deadzoneRatio;

	private Vector2 start;

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
			start = Input.mousePosition;

		if(Input.GetMouseButtonUp(0))
		{
			// deadzoneRatio.x is the top band's share of screen height and y the bottom's; x 0.1
			// on a 1920 px screen ignores releases above 1728.
			if(Input.mousePosition.y > (1f - deadzoneRatio.x) * Screen.height)
				return;

			if(Input.mousePosition.y < deadzoneRatio.y * Screen.height)
				return;

			float delta = start.x - Input.mousePosition.x;

			if(Mathf.Abs(delta)>30)
			{
				if(delta>0)
				{
					if(OnSwipeLeft != null)
						OnSwipeLeft();
				}
				else
				{
					if(OnSwipeRight != null)
						OnSwipeRight();
				}
			}
		}
	}
}
