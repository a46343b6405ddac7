using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Named timers that call back once their time has passed on the frames.
/// </summary>
public class TimerController : MonoBehaviour
{
	public static TimerController Instance;
	/// <summary>
	/// The pending timers by key: when each is due, and its callback.
	/// </summary>
	private Dictionary<string, KeyValuePair<float, Action<object>>> timers = new Dictionary<string, KeyValuePair<float, Action<object>>> ();

	void Awake()
	{
		Instance = this;
	}
	/// <summary>
	/// Calls back once, after that many seconds. A pending timer of the same key is replaced.
	/// </summary>
	public void AddNormalTimer(string key, float seconds, Action<object> callback)
	{
		timers [key] = new KeyValuePair<float, Action<object>> (Time.time + seconds, callback);
	}
	/// <summary>
	/// Drops every pending timer whose key begins with key.
	/// </summary>
	public void Clear(string key)
	{
		foreach (string pending in timers.Keys.Where (k => k.StartsWith (key)).ToList ()) {
			timers.Remove (pending);
		}
	}
	void Update()
	{
		foreach (string key in timers.Keys.ToList ()) {
			KeyValuePair<float, Action<object>> timer;
			if (timers.TryGetValue (key, out timer) && timer.Key <= Time.time) {
				timers.Remove (key);
				timer.Value (null);
			}
		}
	}
}
