/*
 * Minimal component whose TestMe writes a fixed line to the Unity log.
 */
using UnityEngine;

public class SETestAppComponent : SEAppComponent {
	public SETestAppComponent() {
	
	}
	
	public void TestMe() {
		Debug.Log("TestMe");
	}

}
