using UnityEngine;
/// <summary>
/// Vertical scroll list class.
/// </summary>
public class SEVerticalScrollList : SEScrollList {
	/// <summary>
	/// This function is called in Awake().
	/// Initializes all the data needed.
	/// </summary>
	protected override void Init() {
		// Orientation is changed after the base Init already arranged the empty list, which is
		// harmless while no items exist.
		base.Init();
		orientation = SEOrientation.Vertical;
	}
}
