/*
 * Builds the challenge grid once from the challenge data and recolours every item from the count
 * of cleared challenges.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeItemHolder : MonoBehaviour
{
    public GameObject challengeItemPrefab;
    
    List<ChallengeItem> items;

    public void Initialize(ChallengeData challengeData)
    {
        items = new List<ChallengeItem>();

        //데이터를 참조해서 알아서 만들어줌
        int x = 0;
        int y = 0;
        for (int j = 0; j < GameController.Instance.challengeData.items.Length; j++)
        {
            var item = Instantiate(challengeItemPrefab).GetComponent<ChallengeItem>();
            item.Initialize(challengeData.items[j]);
            item.transform.SetParent(transform, false);
            item.transform.localPosition = new Vector2(x, y);
            // Items are laid out in rows of five, 200 units apart, at x 0 to 800. When x passes
            // 800 it wraps to 0 and y drops by 200, so item 5 starts the second row.
            x += 200;
            if (x > 200 * 4)
            {
                x = 0;
                y -= 200;
            }
            
            items.Add(item);
        }

        Refresh();
    }

    public void Refresh()
    {
        // Each item's state comes from its index compared with challengeCleared. With 3 cleared,
        // items 0 to 2 show cleared, item 3 is active and the rest are locked. If every challenge
        // is cleared, no item is active.
        for (int j = 0; j < items.Count; j++)
        {
            if (j < GameController.Instance.Data.challengeCleared)
            {
                items[j].MakeCleared();
            }

            if (j == GameController.Instance.Data.challengeCleared)
            {
                items[j].MakeActive();
            }

            if (j > GameController.Instance.Data.challengeCleared)
            {
                items[j].MakeLocked();

            }
        }
    }
}
