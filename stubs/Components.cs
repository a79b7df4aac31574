// Stand-in for the Unity engine's minimal display components and device queries: TextMesh, GUIText,
// MeshRenderer and Material, SpriteRenderer and Sprite, SystemInfo and Gizmos (which draws nothing).
using System;

namespace UnityEngine
{
	public class TextMesh : Component
	{
		[SerializeField] private string meshText = "";
		[SerializeField] private float meshCharacterSize = 1f;

		public string text { get { return meshText; } set { meshText = value; } }
		public float characterSize { get { return meshCharacterSize; } set { meshCharacterSize = value; } }
	}

	public class GUIText : Behaviour
	{
		[SerializeField] private string guiText = "";
		[SerializeField] private int guiFontSize;

		public string text { get { return guiText; } set { guiText = value; } }
		public int fontSize { get { return guiFontSize; } set { guiFontSize = value; } }
	}

	public class Material : Object
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f);
	}

	public class Renderer : Component { }

	public class MeshRenderer : Renderer
	{
		private Material ownMaterial;

		/// <summary>
		/// Each renderer has its own material, made on first use.
		/// </summary>
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		[SerializeField] private Sprite rendererSprite;

		public Sprite sprite { get { return rendererSprite; } set { rendererSprite = value; } }
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		/// <summary>
		/// Gives the name of the host's OS platform, where Unity gives the device's model.
		/// </summary>
		public static string deviceModel { get { return Environment.OSVersion.Platform.ToString(); } }
		public static string deviceName { get { return Environment.MachineName; } }
		/// <summary>
		/// Always Desktop in this stub; Unity reports the running device's type.
		/// </summary>
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		/// <summary>
		/// The graphics queries give fixed values here (0 and "none"), where Unity reports the real
		/// graphics device.
		/// </summary>
		public static int graphicsMemorySize { get { return 0; } }
		public static string graphicsDeviceName { get { return "none"; } }
		public static string graphicsDeviceVendor { get { return "none"; } }
		public static string graphicsDeviceVersion { get { return "none"; } }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}
}
