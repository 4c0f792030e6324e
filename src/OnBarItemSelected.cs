/*
 * Handles the "OnBarItemSelected" message by moving the selection highlight in the lab bar
 * selector and applying the chosen bar's sprite to the playing bar and to both upgrade button
 * previews.
 */
using UnityEngine;
using GameAnalyticsSDK;
using GameAnalyticsSDK.Setup;

public class OnBarItemSelected : MonoBehaviour
{

	private void Awake ()
	{
		Messenger.AddListener<BarItem> ("OnBarItemSelected", Execute);
	}

	private void Execute (BarItem barItem)
	{
		// Deselects using the stored index before it is overwritten, so picking the item that is
		// already selected deselects it and then selects it again.
		GameController.Instance.ui.labUI.barSelector.barItems [GameController.Instance.Data.currentBarIndex].Deselect ();
		GameController.Instance.Data.currentBarIndex = barItem.index;
		GameController.Instance.ui.labUI.barSelector.barItems [barItem.index].Select ();
		GameController.Instance.bar.BarSprite = barItem.barData.sprite;
		GameController.Instance.ui.labUI.sizeUpgradeButton.bar.sprite = barItem.barData.sprite;
		GameController.Instance.ui.labUI.missileUpgradeButton.bar.sprite = barItem.barData.sprite;
	}

}
