using UnityEngine;

/// <summary>
/// List item whose size and position come from the bounds of its collider.
/// </summary>
public class SEColliderListItem : SEListItem {
	
	public override Vector2 GetSize() {
		Collider coll = GetComponent<Collider>();
		if (coll == null) return Vector2.zero;
		return new Vector2(coll.bounds.size.x, coll.bounds.size.y);
	}
	
	public override Vector2 GetPosition() {
		return new Vector2(transform.localPosition.x, transform.localPosition.y) + GetColliderOffset();
	}
	
	public override void SetPosition(Vector2 position) {
		Vector2 pos = position - GetColliderOffset();
		transform.localPosition = new Vector3(pos.x, pos.y, transform.localPosition.z);
	}
	
	/// <summary>
	/// Lower-left corner of the collider relative to the pivot.
	/// </summary>
	private Vector2 GetColliderOffset() {
		Collider coll = GetComponent<Collider>();
		if (coll == null) return Vector2.zero;
		Bounds bounds = coll.bounds;
		return new Vector2(bounds.min.x - transform.position.x, bounds.min.y - transform.position.y);
	}
}
