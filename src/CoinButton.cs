/*
 * A coin-pack button. OnEnable fills its labels from productData. A click blocks input, starts the
 * purchase after 0.5 s and unblocks at 1 s, whatever the purchase outcome.
 */
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class CoinButton : UIButton
{
	public ProductData productData;
	public TextMeshProUGUI coinText;
	public Text priceText;

	private void Awake()
	{
		OnButtonClicked = delegate {
			GameController.Instance.ui.Block();
			DelayedCaller.DelayedCall(0.5f, delegate {
				GameController.Instance.purchaseManager.PurchaseProduct(productData);
			});
			DelayedCaller.DelayedCall(1f, GameController.Instance.ui.DisBlock);
		};
	}

	void OnEnable()
	{
		coinText.text = "+ " + productData.value;
		priceText.text = productData.localizedPriceString;
	}
}
