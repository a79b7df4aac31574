using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared world and registry, with its own PlayerPrefs folder, a 640x960
/// screen, the camera and the GAv4 object of the first scene. Screen and world x, y are the same.
/// </summary>
public abstract class AppTest : IDisposable
{
	private readonly string dataFolder;
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter originalOutput = Console.Out;
	private readonly CultureInfo originalCulture = CultureInfo.CurrentCulture;

	protected AppTest()
	{
		EngineHost.Reset();
		ClearRegistry();
		typeof(ACAnalytics).GetField("startSessionTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1f);
		dataFolder = Path.Combine(Path.GetTempPath(), "bac-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("APP_PERSISTENT_DATA_PATH", dataFolder);
		EngineHost.SetScreen(640, 960);
		CreateFirstSceneObjects();
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(originalOutput);
		CultureInfo.CurrentCulture = originalCulture;
		EngineHost.Reset();
		ClearRegistry();
		if (Directory.Exists(dataFolder)) Directory.Delete(dataFolder, true);
	}

	/// <summary>
	/// What the app printed since the last call.
	/// </summary>
	protected string TakeOutput()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	private static void CreateFirstSceneObjects()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(320f, 480f, -1000f);
		new GameObject("GAv4").AddComponent<GoogleAnalyticsV4>();
	}

	private static void ClearRegistry()
	{
		FieldInfo field = typeof(SEApplication).GetField("appComponents", BindingFlags.NonPublic | BindingFlags.Static);
		((System.Collections.IDictionary)field.GetValue(null)).Clear();
	}

	/// <summary>
	/// Starts the app as the engine does: every scene prefab handed to Resources, the start object
	/// made, and frames until the loading scene has gone on.
	/// </summary>
	protected void StartApp()
	{
		SceneLayouts.AddAll();
		new GameObject("AppStart").AddComponent<ACAppStart>();
		Frames(40);
	}

	/// <summary>
	/// Quits or pauses the app (either saves its data) and starts it again in a new world.
	/// </summary>
	protected void RestartApp(bool quit = true)
	{
		StopApp(quit);
		StartApp();
	}

	/// <summary>
	/// Quits or pauses the app, then clears the world and the registry as a new process has them.
	/// </summary>
	protected static void StopApp(bool quit)
	{
		if (quit) EngineHost.SendQuit(); else EngineHost.SendPause(true);
		EngineHost.Reset();
		ClearRegistry();
		CreateFirstSceneObjects();
	}

	/// <summary>
	/// Runs the rest of the test under the named culture; "" keeps the machine's.
	/// </summary>
	protected static void UseCulture(string name)
	{
		if (name.Length > 0) CultureInfo.CurrentCulture = new CultureInfo(name);
	}

	protected static void Frames(int count) { EngineHost.Step(count); }

	protected static T Scene<T>() where T : ACScene
	{
		GameObject stage = GameObject.Find("scenesDirectorStage");
		T[] scenes = stage.GetComponentsInChildren<T>();
		return scenes.Length > 0 ? scenes[scenes.Length - 1] : null;
	}

	protected static Vector2 ScreenPos(Component component)
	{
		return component.GetComponent<Collider>().bounds.center;
	}

	protected static void Tap(Vector2 position)
	{
		EngineHost.SetTouch(0, position, TouchPhase.Began);
		Frames(1);
		EngineHost.SetTouch(0, position, TouchPhase.Ended);
		Frames(1);
	}

	/// <summary>
	/// Presses the button and waits for a scene change to end.
	/// </summary>
	protected static void Press(Component button)
	{
		Tap(ScreenPos(button));
		Frames(60);
	}

	/// <summary>
	/// A finger put down at the first point, moved through the others a frame each, and lifted at the
	/// last.
	/// </summary>
	protected static void Drag(params Vector2[] points)
	{
		EngineHost.SetTouch(0, points[0], TouchPhase.Began);
		Frames(1);
		for (int i = 1; i < points.Length; i++)
		{
			EngineHost.SetTouch(0, points[i], TouchPhase.Moved);
			Frames(1);
		}
		EngineHost.SetTouch(0, points[points.Length - 1], TouchPhase.Ended);
		Frames(1);
	}

	protected static List<Vector2> Line(Vector2 from, Vector2 to, int steps)
	{
		List<Vector2> points = new List<Vector2>();
		for (int i = 0; i <= steps; i++) points.Add(from + Scale(to - from, i / (float)steps));
		return points;
	}

	private static Vector2 Scale(Vector2 v, float f) { return new Vector2(v.x * f, v.y * f); }
}
