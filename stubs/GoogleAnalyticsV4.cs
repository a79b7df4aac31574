// Stand-in for the GoogleAnalyticsV4 plug-in, an analytics service that is not rebuilt: it queues
// the hits it is given, and DispatchHits prints and empties the queue. Nothing is sent anywhere.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	private readonly List<string> hits = new List<string>();

	public void LogScreen(string title) { hits.Add("screen " + title); }

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		hits.Add("event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}

	public void LogTiming(string timingCategory, long timingInterval, string timingName, string timingLabel)
	{
		hits.Add("timing " + timingCategory + " / " + timingName + " / " + timingInterval + " ms");
	}

	public void StartSession() { hits.Add("session start"); }

	public void StopSession() { hits.Add("session stop"); }

	public void DispatchHits()
	{
		foreach (string hit in hits) Console.WriteLine("GA hit (not sent): " + hit);
		hits.Clear();
	}
}
