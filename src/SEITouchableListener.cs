using UnityEngine;

/// <summary>
/// SEI touchable listener. Receives the messages sent by SETouchable.
/// </summary>
public interface SEITouchableListener {
	
	/// <summary>
	/// Called when a touch begins on this object.
	/// </summary>
	/// <param name="touch">Touch.</param>
	void OnTouchDown (SETouch touch);
	
	/// <summary>
	/// Called when a touch is released over this object.
	/// </summary>
	/// <param name="touch">Touch.</param>
	void OnTouchUp (SETouch touch);
	
	/// <summary>
	/// Called when a touch finger is released while NOT over this object.
	/// </summary>
	/// <param name="touch">Touch.</param>
	void OnTouchCanceled (SETouch touch);
	
	/// <summary>
	/// Called when the touch finger moves from outside to over this object.
	/// </summary>
	/// <param name="touch">Touch.</param>
	void OnTouchOver (SETouch touch);
	
	/// <summary>
	/// Called when the touch finger moves from over to outside this object.
	/// </summary>
	/// <param name="touch">Touch.</param>
	void OnTouchOut (SETouch touch);
	
	/// <summary>
	/// Called on every touch finger movement.
	/// </summary>
	/// <param name="touch">Touch.</param>
	void OnTouchMoved (SETouch touch);
}
