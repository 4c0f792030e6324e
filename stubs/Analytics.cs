// Stands in for the analytics SDKs (GameAnalytics, AppsFlyer, KHD Flurry): each call is logged with its arguments.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
	public enum GAResourceFlowType { Source = 1, Sink = 2 }

	public enum GAProgressionStatus { Start = 1, Complete = 2 }

	public static class GameAnalytics
	{
		public static void Initialize () { SdkLog.Call ("GameAnalytics", "Initialize"); }

		public static void NewDesignEvent (string eventName) { SdkLog.Call ("GameAnalytics", "NewDesignEvent", eventName); }

		public static void NewDesignEvent (string eventName, float eventValue) { SdkLog.Call ("GameAnalytics", "NewDesignEvent", eventName, eventValue); }

		public static void NewResourceEvent (GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			SdkLog.Call ("GameAnalytics", "NewResourceEvent", flowType, currency, amount, itemType, itemId);
		}

		public static void NewProgressionEvent (GAProgressionStatus progressionStatus, string progression01)
		{
			SdkLog.Call ("GameAnalytics", "NewProgressionEvent", progressionStatus, progression01);
		}

		public static void NewProgressionEvent (GAProgressionStatus progressionStatus, string progression01, int score)
		{
			SdkLog.Call ("GameAnalytics", "NewProgressionEvent", progressionStatus, progression01, score);
		}

		public static void NewBusinessEventGooglePlay (string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
		{
			SdkLog.Call ("GameAnalytics", "NewBusinessEventGooglePlay", currency, amount, itemType, itemId, cartType, receipt, signature);
		}
	}
}

namespace GameAnalyticsSDK.Setup
{
	public static class Settings { }
}

public static class AppsFlyer
{
	public static void setAppsFlyerKey (string key) { SdkLog.Call ("AppsFlyer", "setAppsFlyerKey", key); }

	public static void setIsDebug (bool shouldEnable) { SdkLog.Call ("AppsFlyer", "setIsDebug", shouldEnable); }

	public static void setAppID (string appleAppId) { SdkLog.Call ("AppsFlyer", "setAppID", appleAppId); }

	public static void init (string devKey) { SdkLog.Call ("AppsFlyer", "init", devKey); }

	public static void trackRichEvent (string eventName, Dictionary<string, string> eventValues)
	{
		SdkLog.Call ("AppsFlyer", "trackRichEvent", eventName, eventValues);
	}
}

namespace KHD
{
	public class SingletonCrossSceneAutoCreate<T> where T : class, new()
	{
		static T instance;

		public static T Instance { get { return instance ?? (instance = new T ()); } }
	}

	public class FlurryAnalytics : SingletonCrossSceneAutoCreate<FlurryAnalytics>
	{
		public void SetAppVersion (string appVersion) { SdkLog.Call ("Flurry", "SetAppVersion", appVersion); }

		public void StartSession (string iOSApiKey, string androidApiKey, bool sendErrorsToFlurry)
		{
			SdkLog.Call ("Flurry", "StartSession", iOSApiKey, androidApiKey, sendErrorsToFlurry);
		}

		public void LogEvent (string eventName) { SdkLog.Call ("Flurry", "LogEvent", eventName); }
	}

	public static class FlurryAnalyticsAndroid
	{
		public static void LogPayment (string productName, string productId, int quantity, double price, string currency, string transactionId, Dictionary<string, string> parameters)
		{
			SdkLog.Call ("Flurry", "LogPayment", productName, productId, quantity, price, currency, transactionId, parameters);
		}
	}
}
