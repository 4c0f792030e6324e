/*
 * Builds a grid of eight bar tiles from the game's bar data and unlock flags. It then broadcasts
 * the saved current bar as the selected one.
 */
using System.Collections.Generic;
using UnityEngine;

public class BarSelector : MonoBehaviour
{
    public GameObject barItemPrefab;

    [System.NonSerialized]
    public List<BarItem> barItems = new List<BarItem>();

    private void Start()
    {
        int xPos = -344;
        int yPos = 84;
        // The tiles form two rows of four, 228 apart: row one sits at x = -344, -116, 112 and 340
        // with y 84. After i == 3, x resets and y drops to -144. barDatas and barUnlocked need at
        // least eight entries.
        for (int i = 0; i < 8; i++)
        {
            BarItem item = Instantiate(barItemPrefab).GetComponent<BarItem>();
            item.transform.SetParent(transform, false);
            item.transform.localPosition = new Vector2(xPos, yPos);
            item.Setup(GameController.Instance.barDatas[i], GameController.Instance.Data.barUnlocked[i], i);
            barItems.Add(item);
            xPos += 228;

            if (i == 3)
            {
                xPos = -344;
                yPos -= 228;
            }
        }

        // Sent after all tiles exist so listeners can mark the starting tile; currentBarIndex must
        // be 0 to 7.
        Messenger.Broadcast(BarItem.ON_BAR_ITEM_SELECTED, barItems[GameController.Instance.Data.currentBarIndex]);
    }
}
