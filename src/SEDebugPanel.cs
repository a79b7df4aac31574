using UnityEngine;

/// <summary>
/// Writes device and frame-rate details each frame into the GUIText on this object; that component
/// must exist.
/// </summary>
public class SEDebugPanel : MonoBehaviour {

	/**
	 * The current fps
	 * @var {int}
	 */ 
	int fps;

	/**
	 * Show current framerate
	 * @var {bool}
	 */	
	public bool FramerateInfo = true;

	/**
	 * Show current screen resolution
	 * @var {bool}
	 */
	public bool ResolutionInfo = true;

	/**
	 * Show device info
	 * @var {bool}
	 */
	public bool DeviceInfo = true;

	/**
	 * Show OS info
	 * @var {bool}
	 */
	public bool OperatingSystemInfo = true;

	/**
	 * Show graphics info
	 * @var {bool}
	 */
	public bool GraphicsInfo = true;
	
	/**
	 * Fps event handler, receives the current fps from the OnFPS message sent by SEFPSCounter
	 * @method OnFPS
	 * @param {int} - the current frame per second
	 */
	void OnFPS(int fps){
		// Stays 0 until the first OnFPS message arrives, about a second after start.
		this.fps = fps;
	}

	void Update() {
		// Construct the debug label text
		string text = string.Empty;
		
		if (FramerateInfo) {
			// The string is rebuilt every frame, so toggling a flag takes effect on the next
			// frame.
			text += fps + " fps\n";
		}
		
		if (ResolutionInfo) {
			text += "Resolution: " + Screen.width + "x" + Screen.height + "\n";	
		}
		
		if (DeviceInfo) {
			text += "Device Model: " + SystemInfo.deviceModel + "\n";
			text += "Device Name: " + SystemInfo.deviceName + "\n";
			text += "Device Type: " + SystemInfo.deviceType + "\n";
		}
		
		if (OperatingSystemInfo) {
			text += "Operating System: " + SystemInfo.operatingSystem + "\n";
			text += "Processor Count: " + SystemInfo.processorCount + "\n";
			text += "Processor Type: " + SystemInfo.processorType + "\n";
			text += "System Memory Size: " + SystemInfo.systemMemorySize + " MB\n";
		}
		
		if (GraphicsInfo) {
			text += "Graphics Memory Size: " + SystemInfo.graphicsMemorySize + " MB\n";
			text += "Graphics Device Name: " + SystemInfo.graphicsDeviceName + "\n";
			text += "Graphics Device Vendor: " + SystemInfo.graphicsDeviceVendor + "\n";
			text += "Graphics Device Version: " + SystemInfo.graphicsDeviceVersion + "\n";
		}
		
		// Update the GUIText component
		GetComponent<GUIText>().text = text;
	}

}
