using UnityEngine;
/// <summary>
/// Sprite scroll component content.
/// Useful to show a scroll component with sprites as a content.
/// </summary>
public class SESpriteScrollComponentContent : SEScrollComponentContent {
	/// <summary>
	/// Gets the bounds for the content.
	/// </summary>
	/// <returns>The bounds.</returns>
	public override Bounds GetBounds() {
		Bounds result = new Bounds(Vector3.zero, Vector3.zero);
		tk2dBaseSprite[] sprites = gameObject.GetComponentsInChildren<tk2dBaseSprite>();
		bool init = false;
		foreach(tk2dBaseSprite sprite in sprites) {
			Bounds bounds = sprite.GetBounds();
			// Offsets use world positions, so this is correct only while the content is not
			// rotated or scaled.
			Vector3 localPosition = sprite.gameObject.transform.position - gameObject.transform.position;
			bounds = new Bounds(bounds.center + localPosition, bounds.size);
			if(!init) {
				result = bounds;
				init = true;
			}
			else {
				result.Encapsulate(bounds);
			}
		}
		// With no sprites the result is a zero box at the origin.
		return result;
	}
}
