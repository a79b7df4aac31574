using System;
using UnityEngine;

/// <summary>
/// Does the engine's part for the app's first scene: a screen, a camera, the GAv4 object and the
/// start object, a frame, then quit.
/// </summary>
public static class Program
{
	public static int Main()
	{
		EngineHost.SetScreen(640, 960);
		Console.WriteLine("Data folder: " + Application.persistentDataPath);
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		// x and y are half of the 640x960 screen, so the camera sits over its centre.
		camera.transform.position = new Vector3(320f, 480f, -1000f);
		new GameObject("GAv4").AddComponent<GoogleAnalyticsV4>();

		new GameObject("AppStart").AddComponent<ACAppStart>();
		Console.WriteLine("App version: " + ACApplication.AppVersion.Version);
		Console.WriteLine("Locales: default " + ACApplication.Locale.DefaultLocale + ", supported " + string.Join(", ", ACApplication.Locale.GetSupportedLocales()));
		Console.WriteLine("Stored language: " + ACApplication.AppData.Settings.Language + ", application locale: " + ACApplication.Locale.ApplicationLocale);
		Console.WriteLine("Setup completed: " + ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted + ", weight: " + ACApplication.AppData.Player.WeightKg + " kg");
		int profile = ACApplication.Resolution2D.GetCurrentResolution();
		Console.WriteLine("Resolution profile: " + profile + " for a screen of " + Screen.width + "x" + Screen.height);
		try
		{
			EngineHost.Step();
		}
		catch (ArgumentException)
		{
			Console.WriteLine("The engine would now instantiate Scenes/Scenes_" + profile + "/LoadingAppScene, an engine scene that is not part of this build: the run ends here.");
		}
		EngineHost.SendQuit();
		return 0;
	}
}
