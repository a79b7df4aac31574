/*
 * Sends screen views, events, timings and session start and stop to Google Analytics through a
 * GoogleAnalyticsV4 component. Each call first checks a player preference and, if it is set,
 * dispatches its hits right away. Session start stores the real time since startup. Session stop
 * reports the elapsed milliseconds since that stored start as a timing.
 */
using UnityEngine;

public class ACAnalytics
{
	private static float startSessionTime = -1;
	private static GoogleAnalyticsV4 googleAnalytics;
    
    public ACAnalytics()
    {
    }

	/// <summary>
	/// Looked up once from the scene object named "GAv4", then cached in the static field so later
	/// calls skip the search.
	/// </summary>
	public static GoogleAnalyticsV4 GoogleAnalytics
	{
		get
		{
			if (googleAnalytics == null) 
			{
				googleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
			}
			return googleAnalytics;
		}
	}

	public static bool Enabled
	{
		get
		{
			// A missing key counts as 1, so analytics stay on until the preference is saved with
			// another value.
			int analyticsON = PlayerPrefs.GetInt("GoogleAnalyticsEnabled", 1);
			return analyticsON == 1;
		}
	}

	public static void AnalyticsLogScreen(string screenId)
	{
		if (!ACAnalytics.Enabled) { return; }

		Debug.Log("GA: Log Screen '" + screenId + "'");

		GoogleAnalytics.LogScreen(screenId);
		GoogleAnalytics.DispatchHits();
	}
	
	public static void AnalyticsLogEvent(string eventCategory, string eventAction, long value)
	{
		if (!ACAnalytics.Enabled) { return; }

		GoogleAnalytics.LogEvent(eventCategory, eventAction, string.Empty, value);
		GoogleAnalytics.DispatchHits();
	}

	public static void AnalyticsLogTiming(string timingCategory, string timingName, long timingInterval)
	{
		if (!ACAnalytics.Enabled) { return; }

		// The interval is passed second here, before the name, which is the order this call takes.
		GoogleAnalytics.LogTiming(timingCategory, timingInterval, timingName, string.Empty);
		GoogleAnalytics.DispatchHits();
	}

	public static void AnalyticsStartSession()
	{
		if (!ACAnalytics.Enabled) { return; }

		Debug.Log("GA: Start Session");
		
		// Each start records its time; a later call within one second of the last start is treated
		// as the same start and is dropped.
		if (startSessionTime < 0)
		{
			startSessionTime = Time.realtimeSinceStartup;
		}
		// kontrola, zda se aplikace nevypla a nezapla, oba vstupy do metody AnalyticsStartSession jsou kazdy zvlast
		else if (Mathf.Abs(Time.realtimeSinceStartup - startSessionTime) < 1)
		{
			return;
		}
		else
		{
			startSessionTime = Time.realtimeSinceStartup;
		}
		
		AnalyticsLogEvent("Application", "Application Start", 1);

		GoogleAnalytics.StartSession();
		GoogleAnalytics.DispatchHits();
	}
	
	public static void AnalyticsStopSession()
	{
		if (!ACAnalytics.Enabled) { return; }

        Debug.Log("GA: Stop Session");

		// Milliseconds since the last stored start. For example, a start at 12.5 s and a stop at
		// 72.5 s give 60000.
		long sessionTime = (long)((Time.realtimeSinceStartup - startSessionTime) * 1000);
        Debug.Log("Session time ms: " + sessionTime);
			
        AnalyticsLogEvent("Application", "Application Stop", 1);
        AnalyticsLogTiming("Application", "Application Run Time", sessionTime);

        GoogleAnalytics.StopSession();
		GoogleAnalytics.DispatchHits();
	}
}
