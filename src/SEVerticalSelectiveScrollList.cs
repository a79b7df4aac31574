using UnityEngine;
/// <summary>
/// Vertical selective scroll list.
/// </summary>
public class SEVerticalSelectiveScrollList : SESelectiveScrollList {
	/// <summary>
	/// This function is called in Awake().
	/// Initializes all the data needed.
	/// </summary>
	protected override void Init() {
		// Set after base Init so every later layout and scroll calculation uses the vertical
		// order.
		base.Init();
		orientation = SEOrientation.Vertical;
	}
}
