/*
 * Builds one shop page of 16 skin slots. Setup creates the slots, unlocks as many as the tier has
 * skin data for, and lays them out in a grid. UnlockSkin later fills the first slot that is still
 * locked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopCategory : MonoBehaviour
{
	public SkinTier tier;
	public GameObject skinItemPrefab;
	public Transform holder;

	public List<SkinItem> skinItems;

	public void Setup(SkinTier tier) {
		this.tier = tier;
		skinItems = new List<SkinItem>();
		float x = 115f;
		float y = -110f;
		SkinData[] skinDatas = GameController.Instance.GetSkinDatasByTier(tier);
		for (int i = 0; i < 16; i++) {
			SkinItem skinItem = UnityEngine.Object.Instantiate (skinItemPrefab).GetComponent<SkinItem>();
			if (i < skinDatas.Length) {
				skinItem.Unlock(skinDatas[i]);
			}
			skinItem.transform.SetParent(holder, false);
			skinItem.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (x, y);
			// Slots step 226 units to the right: x runs 115, 341, 567, 793, then 1019 exceeds
			// 1000, so y drops 226 and x restarts at 115, giving a 4x4 grid.
			x += 226f;
			if (x > 1000f) {
				y -= 226f;
				x = 115f;
			}
			skinItems.Add(skinItem);
			// Tier4 slots start hidden; ShopUI.UnlockSnakePack reveals them in groups.
			if (tier == SkinTier.Tier4) {
				skinItem.gameObject.SetActive(false);
			}
		}
	}

	public bool AllUnlocked
	{
		get
		{
			bool allUnlocked = true;
			foreach (SkinItem skinItem in skinItems) {
				if (skinItem.Locked) {
					allUnlocked = false;
				}
			}
			return allUnlocked;
		}
	}

	public void UnlockSkin(SkinData skinData) {
		foreach (SkinItem skinItem in skinItems) {
			if (skinItem.Locked) {
				skinItem.Unlock(skinData);
				break;
			}
		}
	}
}
