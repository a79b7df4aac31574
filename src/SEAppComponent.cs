/*
 * Empty base class; SEApplication's registry only accepts types derived from it.
 */
using UnityEngine;

public class SEAppComponent {
	public SEAppComponent() {
	}
}
