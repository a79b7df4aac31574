using UnityEngine;

/// <summary>
/// Base for the items of a scroll list. Position is the lower-left corner in the parent's space.
/// </summary>
public abstract class SEListItem : MonoBehaviour {
	
	private SEScrollList scrollList;
	
	/// <summary>
	/// The list the item is in, set by SEScrollList; null when in none.
	/// </summary>
	public SEScrollList ScrollList { get { return scrollList; } set { scrollList = value; } }
	
	public abstract Vector2 GetSize();
	public abstract Vector2 GetPosition();
	public abstract void SetPosition(Vector2 position);
	
	/// <summary>
	/// Tells the list that the item changed its size, so the list lays its items out again.
	/// </summary>
	public void UpdateSize() {
		if (scrollList != null) scrollList.ListItemUpdated(this);
	}
}
