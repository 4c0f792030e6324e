using UnityEngine;

/// <summary>
/// 광고 매니저.
/// </summary>
public class AdsManager : MonoBehaviour 
{
	/// <summary>
	/// Broadcast message
	/// </summary>
	public const string DO_SHOW_ADS = "DoShowAds";
	public const string DO_SHOW_BANNER = "DoShowBanner";
	public const string DO_HIDE_BANNER = "DoHideBanner";

	public const string ON_ADS_SUCCEED = "OnAdsSucceed";
	public const string ON_ADS_FAILED = "OnAdsFailed";

	/// <summary>
	/// 광고 중재자.
	/// </summary>
	public AdsMediator adsMediator = null;

	public System.Action OnAdsSucceed;
	public System.Action OnAdsFailed;

	/// <summary>
	/// 시작.
	/// </summary>
	void Start()
	{
		this.adsMediator.OnAdsSucceed += this.AdsMediator_OnAdsSucceed;
		this.adsMediator.OnAdsFailed += this.AdsMediator_OnAdsFailed;

		this.adsMediator.Initialize ();
	}

	private void AdsMediator_OnAdsSucceed(object sender, System.EventArgs e)
	{
		GameControllerBase.Instance.Resume ();

        if (this.OnAdsSucceed != null)
        {
            this.OnAdsSucceed();
        }
    }

	private void AdsMediator_OnAdsFailed(object sender, System.EventArgs e)
	{
		GameControllerBase.Instance.Resume ();

        if (this.OnAdsFailed != null)
        {
            this.OnAdsFailed();
        }
    }

    /// <summary>
    /// Show the video.
    /// </summary>
    public void ShowVideo()
	{
		Debug.Log ("[ADSManager] Show video.");
		this.adsMediator.ShowVideo ();
	}

	/// <summary>
	/// Shows the rewarded video.
	/// </summary>
	public void ShowRewardedVideo ()
	{
		Debug.Log ("[ADSManager] Show rewarded video.");

		GameControllerBase.Instance.Pause ();
		this.adsMediator.ShowRewardedVideo ();
	}


	/// <summary>
	/// Gets the rewarded video available.
	/// </summary>
	/// <returns><c>true</c>, if rewarded video available was gotten, <c>false</c> otherwise.</returns>
	public bool GetRewardedVideoAvailable()
	{
        if (Application.isEditor)
            return true;

		return this.adsMediator.GetRewardedVideoAvailable ();
	}

	/// <summary>
	/// Shows the intestitials.
	/// </summary>
	public void ShowInterstitial()
	{
		Debug.Log ("[ADSManager] Show intestitials.");

		GameControllerBase.Instance.Pause ();
		this.adsMediator.ShowInterstitials ();
	}

	/// <summary>
	/// Shows the banner maybe.
	/// </summary>
	public void ShowBanner()
	{
		Debug.Log ("[ADSManager] Show banner.");
		this.adsMediator.ShowBanner ();
	}

	/// <summary>
	/// Hides the banner maybe.
	/// </summary>
	public void HideBanner()
	{
		Debug.Log ("[ADSManager] Hide banner.");
		this.adsMediator.HideBanner ();
	}

    /// <summary>
    /// 배너 제거
    /// </summary>
    public void DestroyBanner()
    {
        Debug.Log("[ADSManager] Hide banner.");
        this.adsMediator.DestroyBanner();
    }

    public void OpenDebugMode()
    {
        Debug.Log("[ADSManager] Open debug mode.");
        this.adsMediator.OpenDebugMode();
    }
}
