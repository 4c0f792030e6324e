/*
 * Shop button for one snake pack. It shows the product's localized price each time it is enabled.
 * On click it blocks UI input, starts the purchase after 0.5 s and unblocks at 1 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnakePackButton : UIButton
{
	public ProductData productData;

	public System.Collections.Generic.List<SnakeModel> snakeModels;

	public Text priceText;

	public int index;

	void Start()
	{
		OnButtonClicked = delegate
		{
			GameController.Instance.ui.Block();

			DelayedCaller.DelayedCall(0.5F, delegate
			{
				GameController.Instance.purchaseManager.PurchaseProduct(productData);
			});

			// The unblock is scheduled unconditionally, so input returns at 1 s whatever happens
			// to the purchase.
			DelayedCaller.DelayedCall(1f, delegate
			{
				GameController.Instance.ui.DisBlock();
			});
		};
	}

	void OnEnable()
	{
		priceText.text = productData.localizedPriceString;
	}
}
