// Stand-in for the Unity engine's runtime services: Camera, Input, Screen, Time, Resources,
// PlayerPrefs, Application and Debug, driven by the host (EngineHost) instead of a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Orthographic, one world unit a screen pixel, looking along +z, centred on its position.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				// The first enabled camera on any active object wins; Unity's main camera must
				// also carry the MainCamera tag.
				foreach (GameObject go in World.objects)
				{
					if (!go.activeInHierarchy) continue;
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled) return camera;
				}
				return null;
			}
		}

		public static Camera current { get { return null; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + position.x - Screen.width / 2f, p.y + position.y - Screen.height / 2f, p.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static List<Touch> frameTouches = new List<Touch>();
		internal static Vector3 mouse;
		internal static bool mouseDown, mouseHeld, mouseUp;

		public static Touch[] touches { get { return frameTouches.ToArray(); } }
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is ever reported; buttons 1 and 2 are always false here, where Unity
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 640 by 960 unless set from within this assembly, where Unity reports the real
		/// display size.
		/// </summary>
		public static int width { get; internal set; } = 640;
		public static int height { get; internal set; } = 960;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public class TextAsset : Object
	{
		private readonly string content;

		public TextAsset(string text) { content = text; }

		public string text { get { return content; } }
	}

	public static class Resources
	{
		/// <summary>
		/// A text asset from Resources/&lt;path&gt;.xml beside the running program, else a prefab the
		/// host has handed in under that path, else null.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
			if (File.Exists(file))
			{
				TextAsset asset = new TextAsset(File.ReadAllText(file));
				asset.name = Path.GetFileName(path);
				return asset;
			}
			GameObject prefab;
			return World.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}

		/// <summary>
		/// Does nothing here, where Unity unloads assets no longer referenced and returns an
		/// AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>
	/// Ints and strings kept in PlayerPrefs.json under Application.persistentDataPath; read on first
	/// use, written on Save.
	/// </summary>
	public static class PlayerPrefs
	{
		private class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		private static Store store;

		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		private static Store Data
		{
			get
			{
				if (store == null)
				{
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				}
				return store;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Data.Ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Data.Strings.Remove(key); Data.Ints[key] = value; }

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Data.Strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { Data.Ints.Remove(key); Data.Strings[key] = value; }

		public static bool HasKey(string key) { return Data.Ints.ContainsKey(key) || Data.Strings.ContainsKey(key); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}

		internal static void Forget() { store = null; }
	}

	public enum SystemLanguage { Czech, English, French, German, Italian, Unknown }

	public static class Application
	{
		/// <summary>
		/// The folder named by the environment variable APP_PERSISTENT_DATA_PATH, else one under the
		/// user's local application data.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("APP_PERSISTENT_DATA_PATH");
				if (!string.IsNullOrEmpty(path)) return path;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bac-calculator");
			}
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "cs": return SystemLanguage.Czech;
					case "en": return SystemLanguage.English;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "it": return SystemLanguage.Italian;
				}
				// Any other language gives Unknown, where Unity would name it, for example
				// Spanish.
				return SystemLanguage.Unknown;
			}
		}

		public static void OpenURL(string url)
		{
			// The URL is recorded and printed instead of being opened in a browser as Unity does.
			EngineHost.openedUrls.Add(url);
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
