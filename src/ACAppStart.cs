using UnityEngine;

/// <summary>
/// Start of the app, on the first scene's object: initializes the app and the analytics session,
/// asks for the loading scene, and saves the app data when the app is paused or quit.
/// </summary>
public class ACAppStart : MonoBehaviour
{
	void Awake()
	{
		ACApplication.Init();
		ACAnalytics.AnalyticsStartSession();
	}

	void Start()
	{
		ACApplication.AppSceneDirector.LoadScene(ACAppSceneDirector.LoadingAppSceneName);
	}

	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			SaveAndStopSession();
		}
		else
		{
			ACAnalytics.AnalyticsStartSession();
		}
	}

	void OnApplicationQuit()
	{
		SaveAndStopSession();
	}

	private void SaveAndStopSession()
	{
		SEApplication.GetAppComponent<SEAppDataController>().Save();
		ACAnalytics.AnalyticsStopSession();
	}
}
