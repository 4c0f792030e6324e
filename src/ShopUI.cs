/*
 * Runs the skin shop panel, which slides in from the right. Buy and ads clicks are only broadcast
 * through Messenger under the two constants, back hides the panel, and the special button swipes
 * to page 3. A repeating delayed call keeps the ad button in step with rewarded-video
 * availability. Setup refreshes the price, reward and button visibility from the current page and
 * runs again on every page change.
 */
using DG.Tweening;
using UnityEngine;

public class ShopUI : UIComponent
{
	public const string ON_SHOP_BUY_CLICKED = "OnShopBuyClicked";
	public const string ON_SHOP_ADS_CLICKED = "OnShopAdsClicked";

	public UIButton backButton;
	public SpecialButton specialButton;
	public ShopCategoryHolder shopCategoryHolder;
	public AdsButton adsButton;
	public BuyButton buyButton;

	void Start()
	{
		backButton.OnButtonClicked = delegate {
			GameController.Instance.ui.Block();
			Hide();
			DelayedCaller.DelayedCall(0.4f, GameController.Instance.ui.DisBlock);
		};
		buyButton.OnButtonClicked = delegate {
			Messenger.Broadcast(ON_SHOP_BUY_CLICKED);
		};
		adsButton.OnButtonClicked = delegate {
			Messenger.Broadcast(ON_SHOP_ADS_CLICKED);
		};
		// The body returns early unless the panel is Visible, so availability is only queried
		// while the shop is open.
		DelayedCaller.DelayedCall(0.5f, delegate {
			if (!Visible) {
				return;
			}
			adsButton.Enabled = GameController.Instance.adsManager.GetRewardedVideoAvailable();
		}, true, true);
		shopCategoryHolder.OnChanged = delegate {
			GameController.Instance.soundManager.PlaySound ("Swipe");
			Setup ();
		};
		specialButton.OnButtonClicked = delegate {
			// Page 3 is the fourth page, where the holder places both the Tier4 category and the
			// special panel.
			shopCategoryHolder.swipeController.MoveToPage (3);
		};
	}

	public void UnlockFacebook(SkinData skinData) {
		// Fills fixed slots on the Tier1 page directly, bypassing the first-locked-slot order of
		// ShopCategory.UnlockSkin.
		shopCategoryHolder.GetShopCategory (0).skinItems [1].Unlock(skinData);
	}

	public void UnlockInstagram(SkinData skinData) {
		shopCategoryHolder.GetShopCategory (0).skinItems [2].Unlock(skinData);
	}

	/// <summary>
	/// Each pack hides its purchase button and reveals its Tier4 slots. Pack 0 shows 0, 1, 4 and 5
	/// (the first two columns of the top two grid rows), pack 1 shows 2, 3, 6 and 7, and pack 2
	/// shows the bottom two rows, 8 to 15. Any other index does nothing.
	/// </summary>
	public void UnlockSnakePack(int index)
	{
		if (index == 0) {
			shopCategoryHolder.special.snakePackButton0.gameObject.SetActive (false);
			shopCategoryHolder.GetShopCategory (3).skinItems [0].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [1].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [4].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [5].gameObject.SetActive (true);
		}
		if (index == 1) {
			shopCategoryHolder.special.snakePackButton1.gameObject.SetActive (false);
			shopCategoryHolder.GetShopCategory (3).skinItems [2].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [3].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [6].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [7].gameObject.SetActive (true);
		}
		if (index == 2) {
			shopCategoryHolder.special.snakePackButton2.gameObject.SetActive (false);
			shopCategoryHolder.GetShopCategory (3).skinItems [8].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [9].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [10].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [11].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [12].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [13].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [14].gameObject.SetActive (true);
			shopCategoryHolder.GetShopCategory (3).skinItems [15].gameObject.SetActive (true);
		}
	}

	public SkinItem GetCurrentSkinItem() {
		return shopCategoryHolder.GetSkinItemById (GameController.Instance.CurrentSkinData.id);
	}

	public SkinItem GetSkinItemById(string id) {
		return shopCategoryHolder.GetSkinItemById (id);
	}

	public override void Reset ()
	{
	}

	public void Setup()
	{
		buyButton.Price = CurrentTierPrice;
		// Buying is enabled only while the visible page still has a locked slot.
		buyButton.Enabled = !shopCategoryHolder.CurrentShopCategory.AllUnlocked;
		adsButton.Reward = GameController.Instance.balanceData.shopAdRewardCoin;
		// On the Tier4 page the buy, ads and special buttons are hidden; that page's slots are
		// revealed by UnlockSnakePack.
		if (shopCategoryHolder.CurrentShopCategory.tier == SkinTier.Tier4) {
			buyButton.gameObject.SetActive(false);
			adsButton.gameObject.SetActive(false);
			specialButton.gameObject.SetActive(false);
		} else {
			buyButton.gameObject.SetActive(true);
			adsButton.gameObject.SetActive(true);
			specialButton.gameObject.SetActive(true);
		}
	}

	public SkinTier CurrentTier
	{
		get {
			return shopCategoryHolder.CurrentShopCategory.tier;
		}
	}

	public int CurrentTierPrice
	{
		get {
			if (CurrentTier == SkinTier.Tier1) {
				return GameController.Instance.balanceData.skinPriceTier1;
			}
			if (CurrentTier == SkinTier.Tier2) {
				return GameController.Instance.balanceData.skinPriceTier2;
			}
			if (CurrentTier == SkinTier.Tier3) {
				return GameController.Instance.balanceData.skinPriceTier3;
			}
			// Tier4 and any other tier fall back to the Tier1 price.
			return GameController.Instance.balanceData.skinPriceTier1;
		}
	}

	public override void Show ()
	{
		Setup ();
		// The panel starts transparent at x 1080, then slides to 0 with an overshooting ease while
		// fading in; swiping is turned on.
		Alpha = 0f;
		X = 1080f;
		transform.DOLocalMoveX (0f, 0.5f).SetEase (Ease.OutBack);
		Fade (1f, 0.1f, 0f);
		shopCategoryHolder.Active = true;

	}

	public override void Hide ()
	{
		Fade (0f, 0.1f, 0.4f);
		transform.DOLocalMoveX (1080f, 0.5f).SetEase (Ease.InBack);
		shopCategoryHolder.Active = false;
	}

	public bool AllUnlocked
	{
		get {
			// Only the first three pages count; the Tier4 page is left out.
			return shopCategoryHolder.GetShopCategory (0).AllUnlocked && shopCategoryHolder.GetShopCategory (1).AllUnlocked && shopCategoryHolder.GetShopCategory (2).AllUnlocked;
		}
	}
}
