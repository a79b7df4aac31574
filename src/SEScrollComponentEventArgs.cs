/*
 * Bundles the scroll component, its content script and the content transform for handlers of the
 * scroll component's events. The three references are set once in the constructor and read only
 * through getters.
 */
using UnityEngine;
using System;

public class SEScrollComponentEventArgs : EventArgs
{
	protected SEScrollComponent scrollComponent;
	public SEScrollComponent ScrollComponent
	{
		get
		{
			return scrollComponent;
		}
	}

	protected SEScrollComponentContent scrollComponentContent;
	public SEScrollComponentContent ScrollComponentContent
	{
		get
		{
			return scrollComponentContent;
		}
	}

	protected Transform scrollContentTransform;
	public Transform ScrollContentTransform
	{
		get
		{
			return scrollContentTransform;
		}
	}

	/// <summary>
	/// No argument is checked, so each property returns exactly what was passed in.
	/// </summary>
	public SEScrollComponentEventArgs(SEScrollComponent scrollComponent, SEScrollComponentContent scrollComponentContent, Transform scrollContentTransform)
	{
		this.scrollComponent = scrollComponent;
		this.scrollComponentContent = scrollComponentContent;
		this.scrollContentTransform = scrollContentTransform;
	}
}
