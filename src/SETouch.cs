using UnityEngine;

/// <summary>
/// SE touch.
/// Kompletni data o dotknuti. Obdoba Unity Touch.
/// </summary>
public struct SETouch {
	/// <summary>
	/// Mirrors Unity's Touch so mouse input can be built as the same value.
	/// </summary>
	public int fingerId;
	public Vector2 position;
	public Vector2 deltaPosition;
	public float deltaTime;
	public int tapCount;
	public TouchPhase phase;
}
