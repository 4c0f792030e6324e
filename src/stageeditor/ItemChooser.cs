/*
 * Palette of placeable block types for the stage editor. Clicking an entry moves the cursor marker
 * under it and makes it the type used when blocks are placed.
 */
using UnityEngine;

namespace stageeditor
{
    public enum BlockType
    {
        None, Square, Octa, Coin, Upgrade
    }

    public class ItemChooser : MonoBehaviour
    {
        public GameObject cursorObject;
        public int cursor;
        public const float SPACING = 1.6f;
        public ChooserItem square;
        public ChooserItem octa;
        public ChooserItem coin;
        public ChooserItem upgrade;

        [System.NonSerialized]
        public ChooserItem currentChooserItem;

        void Start()
        {
            square.OnClicked = () => OnClicked(square);
            octa.OnClicked = () => OnClicked(octa);
            coin.OnClicked = () => OnClicked(coin);
            upgrade.OnClicked = () => OnClicked(upgrade);
            // Square stays selected until another entry is clicked.
            currentChooserItem = square;
        }

        void OnClicked(ChooserItem item)
        {
            cursor = item.index;
            // Entries are SPACING apart, so index 2 puts the marker at x 3.2.
            cursorObject.transform.localPosition = new Vector2(SPACING * cursor, 0);
            currentChooserItem = item;

            FindObjectOfType<SoundManager>().PlaySound("Click");
        }
    }
}
