/*
 * Holds a Vector3 position, its time and a validity flag.
 */
using UnityEngine;

internal struct TimePosition
{
	public const float INTERVAL = 0.01f; //10 ms

	public Vector3 position;
	public float time;
	public bool valid;
}
