using UnityEngine;
/// <summary>
/// Horizontal selective scroll list.
/// </summary>
public class SEHorizontalSelectiveScrollList : SESelectiveScrollList {
	/// <summary>
	/// This function is called in Awake().
	/// Initializes all the data needed.
	/// </summary>
	protected override void Init() {
		base.Init();
		orientation = SEOrientation.Horizontal;
	}
}
