/*
 * Global string-keyed message bus. Every listener of one message must share one signature: adding
 * or broadcasting another signature under the same name throws. A message nobody listens to is
 * dropped. The first use creates the MessengerHelper object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Messenger
{
	private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	static Messenger()
	{
		new GameObject("MessengerHelper").AddComponent<MessengerHelper>();
	}

	private static void Add(string eventType, Delegate handler)
	{
		Delegate d;
		if (eventTable.TryGetValue(eventType, out d) && d != null && d.GetType() != handler.GetType())
			throw new Exception(string.Format("[Messenger] Listener for \"{0}\" has signature {1}, but {2} was added.", eventType, d.GetType().Name, handler.GetType().Name));
		eventTable[eventType] = Delegate.Combine(d, handler);
	}

	private static T Get<T>(string eventType) where T : class
	{
		Delegate d;
		if (!eventTable.TryGetValue(eventType, out d) || d == null)
			return null;
		T callback = d as T;
		if (callback == null)
			throw new Exception(string.Format("[Messenger] Broadcast of \"{0}\" as {1}, but its listeners are {2}.", eventType, typeof(T).Name, d.GetType().Name));
		return callback;
	}

	public static void AddListener(string eventType, Callback handler) { Add(eventType, handler); }
	public static void AddListener<T>(string eventType, Callback<T> handler) { Add(eventType, handler); }
	public static void AddListener<T, U>(string eventType, Callback<T, U> handler) { Add(eventType, handler); }
	public static void AddListener<T, U, V, X>(string eventType, Callback<T, U, V, X> handler) { Add(eventType, handler); }

	public static void Broadcast(string eventType)
	{
		Callback callback = Get<Callback>(eventType);
		if (callback != null)
			callback();
	}

	public static void Broadcast<T>(string eventType, T arg1)
	{
		Callback<T> callback = Get<Callback<T>>(eventType);
		if (callback != null)
			callback(arg1);
	}

	public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
	{
		Callback<T, U> callback = Get<Callback<T, U>>(eventType);
		if (callback != null)
			callback(arg1, arg2);
	}

	public static void Broadcast<T, U, V, X>(string eventType, T arg1, U arg2, V arg3, X arg4)
	{
		Callback<T, U, V, X> callback = Get<Callback<T, U, V, X>>(eventType);
		if (callback != null)
			callback(arg1, arg2, arg3, arg4);
	}
}
