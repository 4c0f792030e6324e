/*
 * Builds the four swipeable shop pages side by side and tracks which one is showing. Start creates
 * one ShopCategory per tier at 960-unit offsets, places the special panel at the fourth page's
 * offset, and opens on the player's current tier. Update polls the swipe controller; when the page
 * changes, it updates the tier indicator and raises OnChanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopCategoryHolder : MonoBehaviour
{
	public TierIndicator tierIndicator;
	public GameObject ShopCategoryPrefab;
	public UISwipeController swipeController;
	public Special special;

	private List<ShopCategory> shopCategories;

	public System.Action OnChanged;

	private int index;

	void Start()
	{
		// When the save holds exactly three unlocked-skin lists, a fourth list of sixteen pack ids
		// is appended; after that the count is no longer 3, so the list is not added again.
		if (GameController.Instance.Data.unlockedSkins.Count == 3) {
			GameController.Instance.Data.unlockedSkins.Add(new UnlockedSkinList {
				ids = new List<string>{
					"Pack0",
					"Pack1",
					"Pack4",
					"Pack5",
					"Pack2",
					"Pack3",
					"Pack6",
					"Pack7",
					"Pack8",
					"Pack9",
					"Pack10",
					"Pack11",
					"Pack12",
					"Pack13",
					"Pack14",
					"Pack15"
				}
			});
		}

		shopCategories = new List<ShopCategory>();
		SkinTier[] tiers = new SkinTier[4] {
			SkinTier.Tier1,
			SkinTier.Tier2,
			SkinTier.Tier3,
			SkinTier.Tier4};
		for (int i = 0; i < 4; i++) {
			ShopCategory shopCategory = UnityEngine.Object.Instantiate (ShopCategoryPrefab).GetComponent<ShopCategory>();
			shopCategory.transform.SetParent(transform, false);
			shopCategory.transform.localPosition = new Vector3(960f * i, 0f, 0f);
			shopCategory.Setup(tiers[i]);
			shopCategories.Add(shopCategory);
		}
		special.transform.localPosition = new Vector3 (960f * 3, 0f, 0f);

		// Maps the current skin tier to a page index; any unlisted tier leaves index at its
		// default of 0.
		if (GameController.Instance.CurrentSkinTier == SkinTier.Tier1) {
			index = 0;
		}
		if (GameController.Instance.CurrentSkinTier == SkinTier.Tier2) {
			index = 1;
		}
		if (GameController.Instance.CurrentSkinTier == SkinTier.Tier3) {
			index = 2;
		}
		if (GameController.Instance.CurrentSkinTier == SkinTier.Tier4) {
			index = 3;
		}
		swipeController.SetCurrentPage (index);
		tierIndicator.ShowTier (CurrentShopCategory.tier);
	}

	void Update()
	{
		// index only follows the swipe controller, so the change response fires once per page
		// change rather than every frame.
		if (index != swipeController.CurrentPage) {
			index = swipeController.CurrentPage;
			tierIndicator.ShowTier (CurrentShopCategory.tier);
			if (OnChanged != null) {
				OnChanged ();
			}
		}
	}

	public SkinItem GetSkinItemById(string id) {
		foreach (ShopCategory shopCategory in shopCategories) {
			foreach (SkinItem skinItem in shopCategory.skinItems) {
				// Slots that were never unlocked have no skinData and are skipped; the method
				// returns null when no slot matches.
				if (skinItem.skinData == null) {
					continue;
				}
				if (skinItem.skinData.id == id) {
					return skinItem;
				}
			}
		}
		return null;
	}

	public ShopCategory GetShopCategory(int index) {
		return shopCategories[index];
	}

	public ShopCategory CurrentShopCategory {
		get {
			return shopCategories[index];
		}
	}

	public bool Active {
		set {
			swipeController.Active = value;
		}
	}
}
