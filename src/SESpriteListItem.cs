using UnityEngine;
/// <summary>
/// Sprite list item.
/// </summary>
public class SESpriteListItem : SEListItem {
	/// <summary>
	/// Gets the size of the list item.
	/// </summary>
	/// <returns>The size of the sprite bounds.</returns>
	public override Vector2 GetSize() {
		tk2dBaseSprite sprite = gameObject.GetComponent<tk2dBaseSprite>();
		if(sprite != null) {
			Bounds b = sprite.GetBounds();
			return new Vector2(b.size.x, b.size.y);
		}
		return Vector2.zero;
	}
	
	/// <summary>
	/// Gets the position of the list item.
	/// Returns the lower-left corner.
	/// </summary>
	/// <returns>The position.</returns>
	public override Vector2 GetPosition() {
		// Local position is offset by the sprite's bounds minimum, giving the lower-left corner in
		// the parent's space.
		Vector2 pos = new Vector2(transform.localPosition.x, transform.localPosition.y);
		tk2dBaseSprite sprite = gameObject.GetComponent<tk2dBaseSprite>();
		if(sprite != null) {
			Bounds b = sprite.GetBounds();
			float x = b.center.x - b.extents.x;
			float y = b.center.y - b.extents.y;
			pos.x += x;
			pos.y += y;
		}
		return pos;
	}
	
	/// <summary>
	/// Sets the position.
	/// </summary>
	/// <param name="position">Position.</param>
	public override void SetPosition(Vector2 position) {
		// Keeps the local z.
		Vector3 pos = new Vector3(position.x, position.y, transform.localPosition.z);
		tk2dBaseSprite sprite = gameObject.GetComponent<tk2dBaseSprite>();
		if(sprite != null) {
			Bounds b = sprite.GetBounds();
			float x = b.center.x - b.extents.x;
			float y = b.center.y - b.extents.y;
			// Subtracts the bounds minimum that GetPosition adds, so SetPosition(p) followed by
			// GetPosition returns p.
			pos.x -= x;
			pos.y -= y;
		}
		transform.localPosition = pos;
	}
}
