// The host's part of the Unity engine stand-in, for example/ and the tests only: it steps frames,
// sets the screen and the input of a frame, hands prefabs to Resources, sends pause and quit, and
// clears the world.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<string> openedUrls = new List<string>();

		/// <summary>
		/// The addresses Application.OpenURL was asked to open.
		/// </summary>
		public static IList<string> OpenedUrls { get { return openedUrls; } }

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>
		/// A touch for the next frame; several calls before a Step give several fingers.
		/// </summary>
		public static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
		{
			Touch touch = new Touch();
			touch.fingerId = fingerId;
			touch.position = position;
			touch.phase = phase;
			touch.tapCount = 1;
			Input.frameTouches.Add(touch);
		}

		/// <summary>
		/// The mouse for the next frame: pressed this frame, held, or released this frame.
		/// </summary>
		public static void SetMouse(Vector2 position, bool down, bool held, bool up)
		{
			Input.mouse = position;
			Input.mouseDown = down;
			Input.mouseHeld = held;
			Input.mouseUp = up;
		}

		/// <summary>
		/// Stores the object as a prefab under the path: it and its children stay out of the running
		/// world, and Instantiate of it gives an active copy.
		/// </summary>
		public static void AddPrefab(string path, GameObject root)
		{
			root.transform.parent = null;
			root.isPrefabAsset = true;
			World.prefabs[path] = root;
		}

		/// <summary>
		/// One frame: Start, trigger messages, Update, OnRenderObject, then the destroys of the frame.
		/// The input set for the frame is cleared after it.
		/// </summary>
		public static void Step(int frames = 1, float deltaTime = 1f / 60f)
		{
			for (int i = 0; i < frames; i++)
			{
				Time.deltaTime = deltaTime;
				Time.time += deltaTime;
				Time.realtimeSinceStartup += deltaTime;
				foreach (Component behaviour in World.ActiveBehaviours())
				{
					if (behaviour.started) continue;
					behaviour.started = true;
					Messages.Invoke(behaviour, "Start", null, false);
				}
				Physics.StepTriggers();
				Call("Update", null, false, true);
				Call("OnRenderObject", null, false, true);
				World.FlushDestroy();
				Input.frameTouches.Clear();
				Input.mouseDown = Input.mouseUp = false;
			}
		}

		public static void SendPause(bool paused) { Call("OnApplicationPause", paused, true, false); }

		public static void SendQuit() { Call("OnApplicationQuit", null, false, false); }

		/// <summary>
		/// Removes every object and prefab, the input and the recorded addresses; PlayerPrefs are read
		/// again from their file on next use.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in World.objects.ToArray()) go.DestroyNow(false);
			World.objects.Clear();
			World.prefabs.Clear();
			World.pendingDestroy.Clear();
			Physics.Reset();
			Input.frameTouches.Clear();
			Input.mouseDown = Input.mouseHeld = Input.mouseUp = false;
			openedUrls.Clear();
			PlayerPrefs.Forget();
		}

		private static void Call(string method, object value, bool hasValue, bool startedOnly)
		{
			foreach (Component behaviour in World.ActiveBehaviours())
			{
				if (!behaviour.IsAlive || !behaviour.gameObject.activeInHierarchy) continue;
				if (startedOnly && !behaviour.started) continue;
				Messages.Invoke(behaviour, method, value, hasValue);
			}
		}
	}
}
