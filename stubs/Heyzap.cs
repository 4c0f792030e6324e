// Stands in for the Heyzap ads SDK: an ad is always available; a shown ad reports "show", then after its length "incentivized_result_complete" (rewarded) and "hide".
using System;
using DG.Tweening;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public delegate void NetworkCallbackListener (string network, string callback);

		public static void Start (string publisher_id, int options) { SdkLog.Call ("Heyzap", "Start", publisher_id, options); }

		public static void SetNetworkCallbackListener (NetworkCallbackListener listener) { SdkLog.Call ("Heyzap", "SetNetworkCallbackListener"); }

		public static void ShowMediationTestSuite () { SdkLog.Call ("Heyzap", "ShowMediationTestSuite"); }

		internal static void Play (string ad, float seconds, bool rewarded, Action<string, string> listener)
		{
			SdkLog.Call ("Heyzap", ad + ".Show");
			if (listener == null)
				return;
			listener ("show", "default");
			DOVirtual.DelayedCall (seconds, () => {
				if (rewarded)
					listener ("incentivized_result_complete", "default");
				listener ("hide", "default");
			}, true);
		}
	}

	public static class HZVideoAd
	{
		public static void Fetch () { SdkLog.Call ("Heyzap", "HZVideoAd.Fetch"); }

		public static bool IsAvailable () { return true; }

		public static void Show () { HeyzapAds.Play ("HZVideoAd", 3f, false, null); }
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener (string adState, string adTag);

		static Action<string, string> listener;
		// Only tests clear this (through reflection): no rewarded ad is then available.
		static bool available = true;

		public static void SetDisplayListener (AdDisplayListener displayListener)
		{
			listener = displayListener == null ? null : new Action<string, string> (displayListener);
		}

		public static void Fetch () { SdkLog.Call ("Heyzap", "HZIncentivizedAd.Fetch"); }

		public static bool IsAvailable () { return available; }

		public static void Show () { HeyzapAds.Play ("HZIncentivizedAd", 6f, true, listener); }
	}

	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener (string adState, string adTag);

		static Action<string, string> listener;

		public static void SetDisplayListener (AdDisplayListener displayListener)
		{
			listener = displayListener == null ? null : new Action<string, string> (displayListener);
		}

		public static void Show () { HeyzapAds.Play ("HZInterstitialAd", 3f, false, listener); }
	}

	public class HZBannerShowOptions
	{
		public const string POSITION_BOTTOM = "bottom";

		public string Position;
	}

	public static class HZBannerAd
	{
		public static void ShowWithOptions (HZBannerShowOptions showOptions) { SdkLog.Call ("Heyzap", "HZBannerAd.ShowWithOptions", showOptions.Position); }

		public static void Hide () { SdkLog.Call ("Heyzap", "HZBannerAd.Hide"); }

		public static void Destroy () { SdkLog.Call ("Heyzap", "HZBannerAd.Destroy"); }
	}
}
