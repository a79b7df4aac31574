/*
 * Pairs a float position with a float time for a tween.
 */
using UnityEngine;

public struct SEFinalTweenData {
	
	public float position;
	public float time;
}
