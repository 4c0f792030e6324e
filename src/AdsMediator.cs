/*
 * Declares the ad operations a concrete MonoBehaviour subclass must implement; AdsManager
 * subscribes to both result events before calling Initialize, then forwards its show, hide and
 * query calls here.
 */
using UnityEngine;

/// <summary>
/// 광고 중재자.
/// </summary>
public abstract class AdsMediator : MonoBehaviour 
{
	public abstract void Initialize();

	public abstract void ShowVideo();
	public abstract void ShowRewardedVideo();
	public abstract bool GetRewardedVideoAvailable();
	public abstract void ShowInterstitials();
	public abstract void ShowBanner();
	public abstract void HideBanner();
	public abstract void DestroyBanner();
	public abstract void OpenDebugMode();

    public abstract event System.EventHandler OnAdsSucceed;
    public abstract event System.EventHandler OnAdsFailed;
}
