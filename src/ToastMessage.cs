/*
 * Shows a short Android toast. ShowToast fetches Unity's current activity and its application
 * context, keeps the message in a static field and asks the activity to run showToastUiThread.
 * Android widgets must be created on the UI thread, so that runnable builds the toast from the
 * stored statics and shows it.
 */
using UnityEngine;

public class ToastMessage
{
	private static string toastString;

	private static AndroidJavaObject currentActivity;

	private static AndroidJavaClass unityPlayer;

	private static AndroidJavaObject context;

	public static void ShowToast(string message)
	{
		unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");

		toastString = message;
		currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(showToastUiThread));
	}

	private static void showToastUiThread()
	{
		AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");
		AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", toastString);
		AndroidJavaObject toast = toastClass.CallStatic<AndroidJavaObject>("makeText", context, javaString, toastClass.GetStatic<int>("LENGTH_SHORT"));
		toast.Call("show");
	}
}
