using UnityEngine;

/// <summary>
/// SEI draggable listener.
/// </summary>
public interface SEIDraggableListener {
	
	/// <summary>
	/// Called when the object starts being dragged.
	/// </summary>
	void OnDraggingStarted ();
	
	/// <summary>
	/// Called when the object is no longer being dragged.
	/// </summary>
	void OnDraggingEnded (Vector3 draggingSpeed);
	
	/// <summary>
	/// Called when the object is being dragged.
	/// </summary>
	void OnDraggingMoved (Vector3 moveDeltaPosition);
	
}
