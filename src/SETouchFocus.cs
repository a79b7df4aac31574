/*
 * Component that only stores which game object holds touch focus and the finger id it belongs to.
 */
using UnityEngine;

public class SETouchFocus : SEAppComponent {
	
	private GameObject touchFocus;
	private int fingerId;
	
	public SETouchFocus() {
	
	}
	
	public GameObject TouchFocus { get { return touchFocus; } set { touchFocus = value; }}
	public int FingerId { get { return fingerId; } set { fingerId = value; }}
}
