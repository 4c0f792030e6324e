using UnityEngine;
using System;
using UnityEngine.Purchasing;


public class PurchaseManager : MonoBehaviour, IStoreListener
{

	#region Events

	// 구매 성공시 델리게이트
	public const string ON_PURCHASE_SUCCEED = "OnPurchaseSucceed";
	// 구매 실패시 델리게이트
	public const string ON_PURCHASE_FAILED = "OnPurchaseFaield";

	#endregion

	#region Fields

	// 구매 목록
	public ProductData[] productDatas;

	/// <summary>
	/// 구매 검증 관리자
	/// </summary>
	public ValidationManager validationManager;

	public bool remoteValidationIOS = false;
	public string verifyUrliOS;

	public bool remoteValidationAndroid = false;
	public string verifyUrlAndroid;

	/// <summary>
	/// UnityIAP의 Purchasing.Store 오브젝트.   
	/// </summary>
	private static IStoreController m_StoreController;

	/// <summary>
	/// TransectionHistoy을 위한 Util Store보관.
	/// </summary>
	private static IExtensionProvider m_StoreExtensionProvider;

	private ITransactionHistoryExtensions m_TransactionHistoryExtensions;

	#endregion

	#region Callback
	
	// 구매 성공시 콜백(외부 구독시 사용)
	public Action OnPurchaseSucceed;

	// 구매 실패시 콜백(외부 구독시 사용)
	public Action OnPurchaseFail;
	
	// 리스토어 성공시 콜백(외부 구독시 사용)
	public Action OnRestoreSucceed;

	// 리스토어 실패시 콜백(외부 구독시 사용)
	public Action OnRestoreFailed;

	#endregion

	#region Initializing

	private void Start ()
	{
		Initialize ();
	}

	/// <summary>
	/// UnityIAP 초기화
	/// </summary>
	public void Initialize ()
	{
		if (IsInitialized ())
			return;

		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());

		Debug.Log ("[PurchaseManager] App Receipt : " + builder.Configure<IAppleConfiguration> ().appReceipt);
		Debug.Log ("[PurchaseManager] Can Make Payments : " + builder.Configure<IAppleConfiguration> ().canMakePayments);


		IDs LocalizedIds = new IDs ();

		foreach (ProductData productData in productDatas) {
			builder.AddProduct (productData.playstoreID, productData.productType, LocalizedIds);
		} 

		UnityPurchasing.Initialize (this, builder);

		//setup Validation Event.
		validationManager.verifyUrlIos = verifyUrliOS;
		validationManager.verifyUrlAndroid = verifyUrlAndroid;
		ValidationManager.OnVerifyStart += OnVerifyStart;
		ValidationManager.OnVerifyComplete += OnVerifyComplete;
		ValidationManager.OnVerifyError += OnVerifyError;
	}

	private bool IsInitialized ()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	/// <summary>
	/// 초기화가 성공시 호출됨.
	/// </summary>
	/// <param name="controller"></param>
	/// <param name="extensions"></param>
	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log ("[PurchaseManager] : Initialization Succeed.");
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		m_TransactionHistoryExtensions = extensions.GetExtension<ITransactionHistoryExtensions> ();

		foreach (var item in controller.products.all) {
			if (item.availableToPurchase) {
				Debug.Log (string.Join (" - ",
					new [] {
						item.metadata.localizedTitle,
						item.metadata.localizedDescription,
						item.metadata.isoCurrencyCode,
						item.metadata.localizedPrice.ToString (),
						item.metadata.localizedPriceString,
						item.transactionID,
						item.receipt
					}));

				if (GetProductDataById (item.definition.id) != null) {
					GetProductDataById (item.definition.id).currencyCode = item.metadata.isoCurrencyCode;
					GetProductDataById (item.definition.id).localizedPrice = (float)item.metadata.localizedPrice;
					GetProductDataById (item.definition.id).localizedPriceString = item.metadata.localizedPriceString;
				}
			}
		}

	}

	/// <summary>
	/// 초기화 실패시 호출됨.
	/// </summary>
	/// <param name="error"></param>
	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.LogError ("[PurchaseManager] : Initialization Failed : " + error);
	}

	#endregion

	#region Purchase

	public void PurchaseProduct(string id)
	{
		PurchaseProduct (GetProductDataById (id));
	}

	/// <summary>
	/// Product 를 구매한다.Used to invoke purchase on any product for which the purchase type is for consumable
	/// </summary>
	/// <param name="productData">Product data.</param>
	public void PurchaseProduct (ProductData productData)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PauseGame ();
		}

		if (IsInitialized ()) {
			Product product = m_StoreController.products.WithID (productData.ProductID);

			if (product != null && product.availableToPurchase) {
				Debug.Log (string.Format ("[PurchaseManager] : Start Purchasing Product '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase (product);
			} else {
				Debug.LogError ("[PurchaseManager] : Purchase Product Failed, either is not found or is not available for purchase.");
				MobileNative.Alert ("Purchase Failed", "Product is unavailable.", "OK");
				TriggerPurchaseFailedEvent ();
			}
		} else {
			Debug.LogError ("[PurchaseManager] : Purchase Failed. IAP Manager Not initialized.");
			MobileNative.Alert ("Purchase Failed", "IAP is not initialized.", "OK");
			TriggerPurchaseFailedEvent ();
		}
	}

	/// <summary>
	/// Purchase가 성공되었을때 호출됨.
	/// Invoked by the purchasing system when a new purchase comes. Use ProcessPurchase to validate and access the product receipt.
	/// </summary>
	/// <param name="args">Arguments.</param>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		Debug.Log (string.Format ("[PurchaseManager] : '{0}' Product Purchase Succeed.", args.purchasedProduct.definition.id));
		Debug.Log ("[PurchaseManager] Receipt : " + args.purchasedProduct.receipt);

		ProductData productData = GetProductDataById (args.purchasedProduct.definition.id);

		if (productData == null) {
			return PurchaseProcessingResult.Complete;
		}
		
		productData.receipt = args.purchasedProduct.receipt;
		ReceiptInformation RInfo = JsonUtility.FromJson<ReceiptInformation> (args.purchasedProduct.receipt);
		Debug.Log ("[PurchaseManager] Receipt Information Store : " + RInfo.Store);
		Debug.Log ("[PurchaseManager] Receipt Information TransactionID : " + RInfo.TransactionID);
		Debug.Log ("[PurchaseManager] Receipt Information Payload : " + RInfo.Payload);

		ReceiptPayLoad RPInfo = JsonUtility.FromJson<ReceiptPayLoad> (RInfo.Payload);

		Debug.Log ("[PurchaseManager] Receipt Information JSon : " + RPInfo.json);
		Debug.Log ("[PurchaseManager] Receipt Information Signature : " + RPInfo.signature);
		productData.receiptPayload = RPInfo.json;
		productData.signature = RPInfo.signature;

		if (remoteValidationAndroid && verifyUrlAndroid != string.Empty) {
			ValidationManager.GetInstance ().Verify (RPInfo.json, RPInfo.signature, args.purchasedProduct.definition.id);
		} else {
			TriggerPurchaseSuccessEvent (productData);
		}

		// Indicate if we have handled this purchase.
		//   PurchaseProcessingResult.Complete: ProcessPurchase will not be called
		//     with this product again, until next purchase.
		//   PurchaseProcessingResult.Pending: ProcessPurchase will be called
		//     again with this product at next app launch. Later, call
		//     m_StoreController.ConfirmPendingPurchase(Product) to complete handling
		//     this purchase. Use to transactionally save purchases to a cloud
		//     game service.
		return PurchaseProcessingResult.Complete;
	}

	/// <summary>
	/// Purchase가 실패시 호출됨.
	/// </summary>
	/// <param name="product">Product.</param>
	/// <param name="failureReason">Failure reason.</param>
	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		ProductData productData = GetProductDataById (product.definition.id);

		if (productData == null) {
			return;
		}

		if (failureReason.ToString () == "DuplicateTransaction") {
			
			Debug.Log ("[PurchaseManager] Duplicate transaction. trigger purchase success event.");
			TriggerPurchaseSuccessEvent (productData);
			return;
		}
			
		Debug.LogError (string.Format ("[PurchaseManager] : '{0}' Product Purhcase Failed., Reason of '{1}'", product.definition.id, failureReason));
		Debug.Log (
			"[PurchaseManager] Store specific error code: " +
			m_TransactionHistoryExtensions.GetLastStoreSpecificPurchaseErrorCode ()
		);

		if (m_TransactionHistoryExtensions.GetLastPurchaseFailureDescription () != null) {
			Debug.Log (
				"[PurchaseManager] Purchase failure description message: " +
				m_TransactionHistoryExtensions.GetLastPurchaseFailureDescription ().message
			);
		}
			
		TriggerPurchaseFailedEvent ();
	}

	/// <summary>
	/// 구매 성공 이벤트 보냄.
	/// </summary>
	/// <param name="productData">Product data.</param>
	private void TriggerPurchaseSuccessEvent (ProductData productData)
	{
		if (OnPurchaseSucceed != null) {
			OnPurchaseSucceed ();
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			ResumeGame ();
		}
			
		Messenger.Broadcast<ProductData> (ON_PURCHASE_SUCCEED, productData);
	}

	/// <summary>
	/// 구매 실패 이벤트 보냄.
	/// </summary>
	private void TriggerPurchaseFailedEvent ()
	{
		if (OnPurchaseFail != null) {
			OnPurchaseFail ();
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			ResumeGame ();
		}

		Messenger.Broadcast (ON_PURCHASE_FAILED);
	}

	#endregion

	#region Restore

	/// <summary>
	/// 구매 기록 복원
	/// </summary>
	public void RestorePurchases ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PauseGame ();
		}

		// If Purchasing has not yet been set up ...
		if (!IsInitialized ()) {
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			Debug.Log ("[PurchaseManager] : RestorePurchases FAIL. Not initialized.");

			TriggerRestoreFailedEvent ();
			return;
		}

		//구매 확인
		// If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer) {
			// ... begin restoring purchases
			Debug.Log ("[PurchaseManager] : RestorePurchases started ...");

			// Fetch the Apple store-specific subsystem.
			var appleOrMacOSExtensions = m_StoreExtensionProvider.GetExtension<IAppleExtensions> ();

			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			appleOrMacOSExtensions.RestoreTransactions ((bool result) => {
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				Debug.Log ("[PurchaseManager] : RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
				TriggerRestoreSucceedEvent ();

			});

		} else {
			Debug.LogError ("[PurchaseManager] : RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
			TriggerRestoreFailedEvent ();
		}
	}

	/// <summary>
	/// 리스토어 성공 이벤트 실행
	/// </summary>
	public void TriggerRestoreSucceedEvent ()
	{
		if (OnRestoreSucceed != null) {
			OnRestoreSucceed ();
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			ResumeGame ();
		}
	}

	/// <summary>
	/// 리스토어 실패 이벤트 실행
	/// </summary>
	public void TriggerRestoreFailedEvent ()
	{
		if (OnRestoreFailed != null) {
			OnRestoreFailed ();
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			ResumeGame ();
		}
	}

	#endregion

	#region Utility

	/// <summary>
	/// Gets data of specific product id.
	/// </summary>
	/// <returns>Product data.</returns>
	/// <param name="id">Identifier.</param>
	public ProductData GetProductDataById (string id)
	{
		foreach (ProductData productData in productDatas) {

			if (productData.ProductID == id) {
				return productData;
			}
		}

		return null;
	}

	public void PauseGame ()
	{
		MobileNative.ShowLoading ();
		GameControllerBase.Instance.AutoPause = false;
		GameControllerBase.Instance.Pause ();
	}

	public void ResumeGame ()
	{
		MobileNative.HideLoading ();
		GameControllerBase.Instance.AutoPause = true;
		GameControllerBase.Instance.Resume ();
	}

	#endregion

	#region Validating

	private void OnVerifyStart ()
	{
		Debug.Log ("[PurchaseManager] : OnVerifyStart : " + validationManager.verifyUrlIos);
	}	

	private void OnVerifyComplete (JSONValidationResultData result)
	{
		Debug.Log ("[PurchaseManager] : " + result.productId + "OnVerifyComplete : " + result.status);
		ProductData productData = GetProductDataById (result.productId);

		if (productData == null) {
			return;
		}
		
		TriggerPurchaseSuccessEvent (productData);
	}

	private void OnVerifyError (JSONValidationResultData result)
	{
		Debug.LogError ("[PurchaseManager] : OnVerifyError : " + result.status + " >> " + result.message);
		MobileNative.Alert ("Purchase Failed", "Validation failed.", "OK");
		TriggerPurchaseFailedEvent ();
	}

	#endregion
}
