using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.Networking;

public class ValidationManager : MonoBehaviour
{

	#region Fields

	/// <summary>
	/// Singltone instance.
	/// </summary>
	private static ValidationManager _instance;
	/// <summary>
	/// 검증 URL (ios)
	/// </summary>
	[System.NonSerialized]
	public string verifyUrlIos;
	/// <summary>
	/// 검증 URL  (android)
	/// </summary>
	[System.NonSerialized]
	public string verifyUrlAndroid;
	/// <summary>
	/// (ios)에뮬레이션 테스트중 사용할 진짜 영수증
	/// 일반적으로 iphone에뮬레이터에서 구매시 비정상 영수증이 발행되는데
	/// /Library/StoreKit/sandboxReceipts/ 경로에서 진짜 영수증을 url 기반으로 가져옴
	/// </summary>
	public TextAsset receiptIos;
	/// <summary>
	/// (android)
	/// </summary>
	public TextAsset receiptAndroid;

	/// <summary>
	/// Google server side error message
	/// </summary>
	private readonly Dictionary<int,string> _statusMessage;

	/// <summary>
	/// 검증 시작
	/// </summary>
	public static System.Action OnVerifyStart;
	/// <summary>
	/// 검증 완료
	/// </summary>
	public static System.Action<JSONValidationResultData> OnVerifyComplete;
	/// <summary>
	/// 검증 오류
	/// </summary>
	public static System.Action<JSONValidationResultData> OnVerifyError;

	#endregion

	#region Constructor
	/// <summary>
	/// Constructor.
	/// </summary>
	public ValidationManager ()
	{
		Dictionary<int,string> m = new Dictionary<int, string> ();
		m.Add (21000, "The App Store could not read the JSON object you provided.");
		m.Add (21002,"The data in the receipt-data property was malformed or missing.");
		m.Add (21003,"The receipt could not be authenticated.");
		m.Add (21004, "The shared secret you provided does not match the shared secret on file for your account.");
		m.Add (21005, "The receipt server is not currently available.");
		m.Add (21006, "This receipt is valid but the subscription has expired. When this status code is returned to your server, the receipt data is also decoded and returned as part of the response.");
		m.Add (21007,"This receipt is from the test environment, but it was sent to the production environment for verification. Send it to the test environment instead.");
		m.Add (21008, "This receipt is from the production environment, but it was sent to the test environment for verification. Send it to the production environment instead.");
		m.Add (3000, "in-app-purchase module happened the error during setup.");
		m.Add (3100, "The product Id or bundle Id is not collect.");
		m.Add (4000, "can't connect host.");
		m.Add (4100, "format exception, invalid length");
		m.Add (4200, "already exist, same receipt");

		_statusMessage = m;
	}
	#endregion

	#region Methods
	/// <summary>
	/// 인스턴스 가져오기
	/// </summary>
	/// <returns>The instance.</returns>
	public static ValidationManager GetInstance ()
	{
		if (_instance == null) {
			_instance = FindObjectOfType<ValidationManager> ();
			if (_instance == null) {
				GameObject instanceObject = new GameObject ("ValidationManager");
				_instance = instanceObject.AddComponent<ValidationManager> ();
			}
			return _instance;
		} else {
			return _instance;
		}
	}
	
	/// <summary>
	/// 영수증 검증
	/// </summary>
	/// <param name="payload">Payload.</param>
	public void Verify (string payload, string productID)
	{
		StartCoroutine (Check (payload, productID));
	}

	public void Verify (string json, string signature, string productID)
	{
		string payload = @"{""data"":" + json + @",""signature"":""" + signature + @"""}";

		StartCoroutine (Check (payload, productID));

	}

	/// <summary>
	/// 검증 서버로 영수증 전송
	/// </summary>
	/// <returns>The check.</returns>
	/// <param name="receiptData">Receipt data.</param>
	private IEnumerator Check (string receiptData, string productID)
	{
		if (OnVerifyStart != null) {
			OnVerifyStart ();
		}

		string receiptTrimData = receiptData;

		if (receiptTrimData == null) {
			if (OnVerifyError != null) {
				JSONValidationResultData jsonResultData = new JSONValidationResultData () {
					valid = false,
					status = 4100,
					message = _statusMessage [4100]
				};
				OnVerifyError (jsonResultData);

			}
			yield return null;
		} else {
			WWWForm form = new WWWForm ();
			Debug.Log(receiptTrimData);
			Debug.Log(Application.identifier);
			Debug.Log(productID);

			form.AddField ("receipt", receiptTrimData);
			form.AddField ("bundleId", Application.identifier);
			form.AddField ("productId", productID);
			using (UnityWebRequest request = UnityWebRequest.Post (verifyUrlAndroid, form)) {
				yield return request.Send ();
				if (!string.IsNullOrEmpty (request.error)) {
					
					Debug.Log ("Error host connection : " + request.error);

					if (OnVerifyError != null) {
						JSONValidationResultData jsonResultData = new JSONValidationResultData () {
							valid = false,
							status = 4000,
							message = _statusMessage [4000]
						};
						OnVerifyError (jsonResultData);
					}
				} else {
					JSONValidationResultData resultData = JsonUtility.FromJson<JSONValidationResultData> (request.downloadHandler.text);

					resultData.productId = productID;

					if (resultData.valid) {
						if (OnVerifyComplete != null) {
							OnVerifyComplete(resultData);
						}
					} else {
						if (OnVerifyError != null) {
							OnVerifyError(resultData);
						}
					}


				}
			}
		}
	}


	/// <summary>
	/// 입력받은 TEXT 가 유효한 Base64 인지 확인 
	/// 결과가 유효하다면 Base64 형식으로 인코딩된 데이터 반환
	/// 데이터의 무효하다면 Null 리턴
	/// </summary>
	/// <returns>The data for base64.</returns>
	/// <param name="txt">Text.</param>
	private string TrimDataForBase64 (string txt)
	{
		try { 
			byte[] dataBase64 = System.Convert.FromBase64String (RemoveInvalidChars(txt));
			return System.Convert.ToBase64String (dataBase64);
		} catch (System.FormatException e) {
			Debug.Log (e.Message);
			return null;
		}
	}

	/// <summary>
	/// Remove invalid char
	/// </summary>
	/// <returns>The invalid chars.</returns>
	/// <param name="strSource">String source.</param>
	private string RemoveInvalidChars (string strSource)
	{
		return Regex.Replace (strSource, @"[^0-9a-zA-Z=+\/]", string.Empty);
	}
	#endregion
}
