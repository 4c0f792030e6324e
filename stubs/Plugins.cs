// Stands in for small plugins: Anti-Cheat Toolkit (ObscuredTypes, ObscuredPrefs), UnbiasedTime, MobileNative, NativeShare, the native promo library's loading and its UnitySendMessage; plus the SDK stand-ins' call log.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredInt
	{
		[SerializeField] int value;

		public static implicit operator ObscuredInt (int value) { return new ObscuredInt { value = value }; }

		public static implicit operator int (ObscuredInt obscured) { return obscured.value; }

		public override string ToString () { return value.ToString (); }
	}

	[Serializable]
	public struct ObscuredFloat
	{
		[SerializeField] float value;

		public static implicit operator ObscuredFloat (float value) { return new ObscuredFloat { value = value }; }

		public static implicit operator float (ObscuredFloat obscured) { return obscured.value; }

		public override string ToString () { return value.ToString (); }
	}

	[Serializable]
	public struct ObscuredBool
	{
		[SerializeField] bool value;

		public static implicit operator ObscuredBool (bool value) { return new ObscuredBool { value = value }; }

		public static implicit operator bool (ObscuredBool obscured) { return obscured.value; }

		public override string ToString () { return value.ToString (); }
	}

	[Serializable]
	public sealed class ObscuredString
	{
		[SerializeField] string value;

		public static implicit operator ObscuredString (string value) { return value == null ? null : new ObscuredString { value = value }; }

		public static implicit operator string (ObscuredString obscured) { return (object)obscured == null ? null : obscured.value; }

		public static bool operator == (ObscuredString a, ObscuredString b) { return (string)a == (string)b; }

		public static bool operator != (ObscuredString a, ObscuredString b) { return (string)a != (string)b; }

		public override bool Equals (object obj) { return obj is ObscuredString && this == (ObscuredString)obj; }

		public override int GetHashCode () { return value == null ? 0 : value.GetHashCode (); }

		public override string ToString () { return value; }
	}

	public static class ObscuredPrefs
	{
		public static bool HasKey (string key) { return PlayerPrefs.HasKey (key); }

		public static string GetString (string key) { return PlayerPrefs.GetString (key); }

		public static void SetString (string key, string value) { PlayerPrefs.SetString (key, value); }

		public static void DeleteAll () { PlayerPrefs.DeleteAll (); }
	}
}

namespace UnityEngine
{
	public static class NativePlugins
	{
		public static unsafe void MapInternal (Assembly asm)
		{
			IntPtr lib = NativeLibrary.Load (Path.Combine (AppContext.BaseDirectory, "libpromo.so"));
			NativeLibrary.SetDllImportResolver (asm, (name, assembly, path) => name == "__Internal" ? lib : IntPtr.Zero);
			((delegate* unmanaged<delegate* unmanaged<IntPtr, IntPtr, IntPtr, void>, void>) NativeLibrary.GetExport (lib, "_setUnitySendMessage")) (&UnitySendMessage);
		}

		// The engine's UnitySendMessage for native code: the named method of the named object's scripts, called at the next frame.
		[UnmanagedCallersOnly]
		static void UnitySendMessage (IntPtr obj, IntPtr method, IntPtr msg)
		{
			string o = Marshal.PtrToStringUTF8 (obj), m = Marshal.PtrToStringUTF8 (method), s = Marshal.PtrToStringUTF8 (msg);
			Engine.Schedule (0f, () => {
				GameObject g = Engine.objects.FirstOrDefault (x => !x.destroyed && x.activeInHierarchy && x.name == o);
				if (g == null) Debug.Log ("SendMessage: object " + o + " not found");
				else foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour> ()) Engine.Send (mb, m, s);
			});
		}
	}
}

public class UnbiasedTime
{
	static readonly DateTime started = System.Diagnostics.Process.GetCurrentProcess ().StartTime;

	public static UnbiasedTime Instance { get; } = new UnbiasedTime ();

	public DateTime Now () { return started.AddSeconds (Time.unscaledTime); }
}

public static class MobileNative
{
	public static void Alert (string title, string message, string button) { SdkLog.Call ("MobileNative", "Alert", title, message, button); }

	public static void ShowLoading () { SdkLog.Call ("MobileNative", "ShowLoading"); }

	public static void HideLoading () { SdkLog.Call ("MobileNative", "HideLoading"); }

	public static void ShareMessage (string message) { SdkLog.Call ("MobileNative", "ShareMessage", message); }
}

public class NativeShare
{
	public NativeShare SetText (string text)
	{
		SdkLog.Call ("NativeShare", "SetText", text);
		return this;
	}

	public NativeShare AddFile (string filePath)
	{
		SdkLog.Call ("NativeShare", "AddFile", filePath);
		return this;
	}

	public NativeShare Share ()
	{
		SdkLog.Call ("NativeShare", "Share");
		return this;
	}
}

internal static class SdkLog
{
	internal static void Call (string sdk, string call, params object[] args)
	{
		UnityEngine.Debug.Log ("[" + sdk + "] " + call + "(" + string.Join (", ", args.Select (Format)) + ")");
	}

	static string Format (object arg)
	{
		IDictionary map = arg as IDictionary;
		if (map != null)
			return "{" + string.Join (", ", map.Keys.Cast<object> ().Select (k => Format (k) + "=" + Format (map [k]))) + "}";
		IFormattable formattable = arg as IFormattable;
		return arg == null ? "null" : formattable != null ? formattable.ToString (null, CultureInfo.InvariantCulture) : arg.ToString ();
	}
}
