// Stands in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable): logs each call, runs runnables passed to it, returns stand-in objects or 0.
using System;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable ();

	public class AndroidJavaObject
	{
		string name;

		AndroidJavaObject () { }

		public AndroidJavaObject (string className, params object[] args)
		{
			name = className;
			SdkLog.Call ("Android", "new " + className, args);
		}

		public void Call (string methodName, params object[] args) { Invoke (methodName, args); }

		public T Call<T> (string methodName, params object[] args) { return Result<T> (Invoke (methodName, args)); }

		public T CallStatic<T> (string methodName, params object[] args) { return Result<T> (Invoke (methodName, args)); }

		public T GetStatic<T> (string fieldName)
		{
			SdkLog.Call ("Android", name + ".GetStatic", fieldName);
			return Result<T> (name + "." + fieldName);
		}

		public override string ToString () { return name; }

		string Invoke (string methodName, object[] args)
		{
			SdkLog.Call ("Android", name + "." + methodName, args);
			foreach (object arg in args)
				(arg as AndroidJavaRunnable)?.Invoke ();
			return name + "." + methodName;
		}

		static T Result<T> (string what)
		{
			return typeof (T).IsAssignableFrom (typeof (AndroidJavaObject)) ? (T)(object)new AndroidJavaObject { name = what } : default (T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
