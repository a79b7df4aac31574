/*
 * Base for scene transitions: Start runs a change from the old scene to the new one, and Revert
 * puts positions back. Subclasses signal the end by calling OnAnimCompleted, which raises
 * AnimCompleted.
 */
using UnityEngine;
using System;

public abstract class SEScenesAnim {
	
	public event EventHandler AnimCompleted;
	
	public abstract void Start(SEScene newScene, SEScene oldScene);
	public abstract void Revert();
	
	protected SEScenesAnim() { }
	
	protected virtual void OnAnimCompleted() {
		if (AnimCompleted != null) AnimCompleted(this, new EventArgs());
	}
}
