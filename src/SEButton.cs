using UnityEngine;
using System;

/// <summary>
/// Tlacitko. Clicked is raised when a touch that began on the button is released over it, which
/// SETouchable on the same object reports as OnTouchUp.
/// </summary>
public class SEButton : MonoBehaviour {
	
	public event EventHandler Clicked;
	
	void OnTouchUp(SETouch touch) {
		EventHandler handler = Clicked;
		if (handler != null) handler(this, new EventArgs());
	}
}
