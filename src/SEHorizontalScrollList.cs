using UnityEngine;
/// <summary>
/// Horizontal scroll list class.
/// </summary>
public class SEHorizontalScrollList : SEScrollList {
	/// <summary>
	/// This function is called in Awake().
	/// Initializes all the data needed.
	/// </summary>
	protected override void Init() {
		base.Init();
		orientation = SEOrientation.Horizontal;
	}
}
