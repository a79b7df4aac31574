using System;
using UnityEngine;

/// <summary>
/// Bázová tída pro vytázený nápoj v barovém kompozitu i pragrafu.
/// </summary>
public abstract class ACPulledOutDrink : MonoBehaviour {
	public abstract int DrinkId { get; }
	public event EventHandler Dropped;

	protected virtual void OnDropped() {
		if (Dropped != null)
			Dropped(this, new EventArgs());
	}
}
