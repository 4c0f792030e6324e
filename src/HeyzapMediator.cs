/*
 * Adapts the Heyzap SDK to the AdsMediator interface for interstitial, rewarded and banner ads.
 * Initialize starts the SDK and registers listeners, and those listeners turn SDK state strings
 * into OnAdsSucceed and OnAdsFailed. currentState, adsWatchingTime and adNetwork are shared by the
 * Show methods, the listeners and Update. A rewarded view is resolved once and then currentState
 * goes back to None.
 */
using System;
using UnityEngine;
using Heyzap;

public class HeyzapMediator : AdsMediator
{
	private enum HeyzapMediatorState
	{
		None,
		Interstitial,
		RewardedVideo,
	};

	/// <summary>
	/// Which ad kind is on screen; incentivized success and failure act only while it is
	/// RewardedVideo.
	/// </summary>
	private HeyzapMediatorState currentState;
	/// <summary>
	/// Unbiased clock time when the rewarded video was shown, used to measure viewing length.
	/// </summary>
	private DateTime adsWatchingTime;
	public string publisherId = string.Empty;
	/// <summary>
	/// Network that last reported "show", set by the network callback.
	/// </summary>
	private string adNetwork = string.Empty;

	public override event EventHandler OnAdsSucceed;
	public override event EventHandler OnAdsFailed;

	#region Interface


	public override void Initialize()
	{
		HeyzapAds.Start(publisherId, HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.Fetch();
		HZIncentivizedAd.Fetch();

		// Only the "show" callback updates adNetwork, so it names the network of the ad currently
		// on screen.
		HeyzapAds.NetworkCallbackListener networkCallback = delegate(string network, string callback) {
			if (callback.Equals("show")) {
				Debug.Log("[Heyzap] Current network : " + network);
				adNetwork = network;
			}
		};
		HeyzapAds.SetNetworkCallbackListener(networkCallback);

		HZIncentivizedAd.AdDisplayListener incentivizedAdListener = delegate (string adState, string adTag)
		{
			Debug.Log (string.Format ("[Heyzap] HeyzapMediator State : {0} Rewarded Video ad state : {1}",currentState,adState));
			if (adState.Equals ("show")) 
			{

			}
			if (adState.Equals ("hide")) 
			{

			}
			if (adState.Equals ("click")) 
			{
			}
			if (adState.Equals ("failed")) 
			{
				// Something failed.
				TriggerIncetivizedFailedEvent ();
			}
			if (adState.Equals ("available")) 
			{
				// An ad was loaded.
			}
			if (adState.Equals ("fetch_failed")) 
			{

			}
			if (adState.Equals ("audio_starting")) 
			{

			}
			if (adState.Equals ("audio_finished")) 
			{

			}
			if (adState.Equals ("incentivized_result_complete")) 
			{
				// Success still depends on currentState and on more than 5 seconds of viewing.
				TriggerIncentivizedSuccessEvent ();
					
			}
			if (adState.Equals ("incentivized_result_incomplete")) 
			{
				// An incomplete result counts as success for the "facebook" network and as failure
				// for any other.
				if (adNetwork == "facebook")
					TriggerIncentivizedSuccessEvent ();
				else
					TriggerIncetivizedFailedEvent ();
			}
		};
		HZIncentivizedAd.SetDisplayListener (incentivizedAdListener);

		HZInterstitialAd.AdDisplayListener interstitialAdListener = delegate (string adState, string adTag)
		{
			Debug.Log (string.Format ("[Heyzap] HeyzapMediator State : {0} Interstitial ad state : {1}",currentState,adState));
			if (adState.Equals ("show")) 
			{

			}
			if (adState.Equals ("hide")) 
			{
				// For interstitials, "hide" and "failed" both reset the state and raise
				// OnAdsSucceed.
				currentState = HeyzapMediatorState.None;
				OnAdsSucceed (this, EventArgs.Empty);
			}
			if (adState.Equals ("click")) 
			{
			}
			if (adState.Equals ("failed")) 
			{
				// Something failed.
				currentState = HeyzapMediatorState.None;
				OnAdsSucceed (this, EventArgs.Empty);
			}
			if (adState.Equals ("available")) 
			{
				// An ad was loaded.
			}
			if (adState.Equals ("fetch_failed")) 
			{

			}
			if (adState.Equals ("audio_starting")) 
			{

			}
			if (adState.Equals ("audio_finished")) 
			{
			}
		};
		HZInterstitialAd.SetDisplayListener (interstitialAdListener);
	}

	public override bool GetRewardedVideoAvailable ()
	{
		return HZIncentivizedAd.IsAvailable ();
	}

	public override void ShowVideo ()
	{
		if (HZVideoAd.IsAvailable ()) {
			HZVideoAd.Show ();
		}
	}

	public override void ShowRewardedVideo ()
	{
		if (HZIncentivizedAd.IsAvailable ()) {
			// State and start time are set before Show, so listener callbacks see RewardedVideo.
			currentState = HeyzapMediatorState.RewardedVideo;
			adsWatchingTime = UnbiasedTime.Instance.Now();
			HZIncentivizedAd.Show ();
		} else {
			// When no rewarded ad is available, failure is raised at once and the state stays
			// unchanged.
			OnAdsFailed (this, EventArgs.Empty);
		}
	}

	public override void ShowInterstitials ()
	{
		// The state is set without an availability check.
		currentState = HeyzapMediatorState.Interstitial;
		HZInterstitialAd.Show ();
	}

	public override void ShowBanner ()
	{
		HZBannerShowOptions showOptions = new HZBannerShowOptions ();
		showOptions.Position = HZBannerShowOptions.POSITION_BOTTOM;
		HZBannerAd.ShowWithOptions (showOptions);
	}

	public override void HideBanner ()
	{
		HZBannerAd.Hide ();
	}

	public override void DestroyBanner ()
	{
		HZBannerAd.Destroy ();
	}

	#endregion

	#region Event Trigger


	public void TriggerIncentivizedSuccessEvent()
	{
		// The state guard lets one rewarded view raise at most one event, because the state is
		// reset to None below.
		if (currentState != HeyzapMediatorState.RewardedVideo)
			return;

		TimeSpan ts = UnbiasedTime.Instance.Now() - adsWatchingTime;
		Debug.Log ("[Heyzap] Elapsed seconds for wathcing incentivized ads : " + ts.TotalSeconds);
		//if user watched add for more than 5 seconds;
		if (ts.TotalSeconds > 5) {
			OnAdsSucceed (this, EventArgs.Empty);
		}
		//else user skipped adds.
		else {
			Debug.Log ("[Heyzap] Watched time is too short. something went wrong. triggering failed event.");			
			OnAdsFailed (this, EventArgs.Empty);
		}
		// Resetting here makes later callbacks for the same view return early.
		currentState = HeyzapMediatorState.None;
		
	}

	public void TriggerIncetivizedFailedEvent()
	{
		// Ignored unless a rewarded video is on screen.
		if (currentState != HeyzapMediatorState.RewardedVideo)
			return;

		currentState = HeyzapMediatorState.None;
		OnAdsFailed (this, EventArgs.Empty);
	}

	#endregion

	public override void OpenDebugMode ()
	{
		HeyzapAds.ShowMediationTestSuite ();
	}


	//This logic is for distinguish Mouse Click event is comming from Ads or user's natrual interaction.
	//usign this method will fix the problem which happend on running platform. (like admob reward video)
	private void Update ()
	{
		// A click ends a rewarded "admob" view once 3 seconds have passed: a click at 2 s is
		// ignored, at 4 s raises failure, and at 6 s raises success.
		if (Input.GetMouseButtonDown (0)) {
			TimeSpan ts = UnbiasedTime.Instance.Now() - adsWatchingTime;
			if (currentState != HeyzapMediatorState.RewardedVideo)
				return;
			if (adNetwork != "admob")
				return;
			if (ts.TotalSeconds < 3)
				return;
			
			Debug.Log ("[Heyzap] current state is rewarded video , but mous click has detected.");
			Debug.Log ("[Heyzap] Elapsed seconds for wathcing incentivized ads : " + ts.TotalSeconds);
			//if user watched add for more than 5 seconds;
			if (ts.TotalSeconds > 5) {
				OnAdsSucceed (this, EventArgs.Empty);
			}
			//else user skipped adds.
			else {
				OnAdsFailed (this, EventArgs.Empty);
			}
			currentState = HeyzapMediatorState.None;
		}

	}
}
