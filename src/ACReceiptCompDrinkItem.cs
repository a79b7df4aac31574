/*
 * Base for the items in a section row, which are placed by the lower-left corner of their collider
 * rather than by their pivot.
 */
using UnityEngine;

public class ACReceiptCompDrinkItem : MonoBehaviour
{
	/// <summary>
	/// Returns the collider's world size, or zero when there is no collider.
	/// </summary>
	public virtual Vector2 GetSize()
	{
		if (GetComponent<Collider>() != null)
		{
			Bounds bounds = GetComponent<Collider>().bounds;
			return new Vector2(bounds.size.x, bounds.size.y);
		}
		return Vector2.zero;
	}
	
	/// <summary>
	/// Returns the local position plus the offset from the transform to the collider's lower-left
	/// corner. For example, local x 5 with a collider of width 4 centred 2 to the right gives 5 +
	/// (2 - 2) = 5.
	/// </summary>
	public virtual Vector2 GetPosition()
	{
		Vector2 offset = new Vector2(transform.localPosition.x, transform.localPosition.y);
		
		if (GetComponent<Collider>() != null)
		{
			Vector3 colliderCenter = GetComponent<Collider>().bounds.center - transform.position;
			Bounds bounds = new Bounds(colliderCenter, GetComponent<Collider>().bounds.size);
			float posX = bounds.center.x - bounds.extents.x;
			float posY = bounds.center.y - bounds.extents.y;
			offset.x += posX;
			offset.y += posY;
		}
		return offset;
	}
	
	/// <summary>
	/// Inverse of GetPosition: it subtracts the same offset so the corner lands on the given point,
	/// keeping local z.
	/// </summary>
	public virtual void SetPosition(Vector2 position)
	{
		Vector3 pos = new Vector3(position.x, position.y, transform.localPosition.z);
		
		if (GetComponent<Collider>() != null)
		{
			Vector3 colliderCenter = GetComponent<Collider>().bounds.center - transform.position;
			Bounds bounds = new Bounds(colliderCenter, GetComponent<Collider>().bounds.size);
			float posX = bounds.center.x - bounds.extents.x;
			float posY = bounds.center.y - bounds.extents.y;
			pos.x -= posX;
			pos.y -= posY;
		}
		
		transform.localPosition = pos;	
	}
}
