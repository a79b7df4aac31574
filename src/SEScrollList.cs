using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// Base class for scroll lists.
/// </summary>
public abstract class SEScrollList : SEScrollComponentContent {
	/// <summary>
	/// The orientation of the scroll list.
	/// </summary>
	protected SEOrientation orientation;
	
	/// <summary>
	/// The list items.
	/// </summary>
	protected List<SEListItem> items;
	
	/// <summary>
	/// The bounds of the list items.
	/// </summary>
	private Bounds listItemsBounds;
	
	/// <summary>
	/// Gets the bounds of the list items.
	/// </summary>
	/// <returns>The bounds of the list items.</returns>
	public override Bounds GetBounds() {
		return listItemsBounds;
	}
	
	/// <summary>
	/// Runs Init, so subclasses that override Init set their orientation before any item can be
	/// added.
	/// </summary>
	private void Awake() {
		Init();
	}
	
	/// <summary>
	/// Adds a list item to the scroll list.
	/// </summary>
	/// <param name="listItem">The list item to add.</param>
	public virtual void AddListItem(SEListItem listItem) {
		// Keep item in the same position
		Vector3 pos = listItem.gameObject.transform.localPosition;
		// Set parent
		listItem.gameObject.transform.parent = gameObject.transform;
		// Restore position
		listItem.gameObject.transform.localPosition = pos;
		// The item keeps its visual spot until the rearrange below moves it into the row or
		// column.
		items.Add(listItem);
		RearrangeListItems();
		listItem.ScrollList = this;
		// Touch controls in the item are tied to the scroll area's collider, so a touch on them
		// can also drive the scroll.
		SETouchable[] s = listItem.gameObject.GetComponentsInChildren<SETouchable>();
		foreach(SETouchable st in s) {
			st.ScrollCollider = scrollComponent.GetComponent<Collider>();
		}
	}
	
	/// <summary>
	/// Adds the list items.
	/// </summary>
	/// <param name="listItems">List items.</param>
	public virtual void AddListItems(List<SEListItem> listItems) {
		// Items are attached one by one but laid out once after the loop, so adding n items costs
		// a single rearrange.
		foreach(SEListItem listItem in listItems) {
			// Keep item in the same position
			Vector3 pos = listItem.gameObject.transform.localPosition;
			// Set parent
			listItem.gameObject.transform.parent = gameObject.transform;
			// Restore position
			listItem.gameObject.transform.localPosition = pos;
			items.Add(listItem);
			listItem.ScrollList = this;
			SETouchable[] s = listItem.gameObject.GetComponentsInChildren<SETouchable>();
			foreach(SETouchable st in s) {
				st.ScrollCollider = scrollComponent.GetComponent<Collider>();
			}
		}
		RearrangeListItems();
	}
	
	/// <summary>
	/// Removes a list item from the scroll list.
	/// </summary>
	/// <returns>True if the list item was removed.</returns>
	/// <param name="listItem">The list item to remove.</param>
	public virtual bool RemoveListItem(SEListItem listItem) {
		if(items.Contains(listItem)) {
			// Detached to the scene root; the item is not destroyed and its local position becomes
			// relative to the root.
			listItem.gameObject.transform.parent = null;
			items.Remove(listItem);
			RearrangeListItems();
			// The back reference is cleared after the rearrange, so this item no longer reports
			// updates to this list.
			listItem.ScrollList = null;
			SETouchable[] s = listItem.gameObject.GetComponentsInChildren<SETouchable>();
			foreach(SETouchable st in s) {
				st.ScrollCollider = null;
			}
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Removes a list of list items from the scroll list.
	/// </summary>
	/// <param name="listItems">The list of list items to be removed.</param>
	public virtual void RemoveListItems(List<SEListItem> listItems) {
		foreach(SEListItem listItem in listItems) {
			// Items not in this list are skipped without error, and a duplicate entry is removed
			// only once.
			if(items.Contains(listItem)) {
				listItem.gameObject.transform.parent = null;
				items.Remove(listItem);
				listItem.ScrollList = null;
				SETouchable[] s = listItem.gameObject.GetComponentsInChildren<SETouchable>();
				foreach(SETouchable st in s) {
					st.ScrollCollider = null;
				}
			}
		}
		RearrangeListItems();
	}
	
	/// <summary>
	/// Removes all the list items.
	/// </summary>
	public virtual void RemoveAllListItems() {
		// A copy is passed because RemoveListItems changes the items list while walking its
		// argument.
		RemoveListItems(new List<SEListItem>(items));
	}
	
	/// <summary>
	/// This function is called when some list item is updated.
	/// Called by a list item when the size or position of the list item is changed.
	/// </summary>
	/// <param name="listItem">The list item that was updated.</param>
	public virtual void ListItemUpdated(SEListItem listItem) {
		RearrangeListItems();
	}
	
	/// <summary>
	/// This function is called in Awake().
	/// Initializes all the data needed.
	/// </summary>
	protected virtual void Init() {
		items = new List<SEListItem>();
		orientation = SEOrientation.Horizontal;
		// Runs while the list is still empty, which sets the bounds to a zero box at the origin.
		RearrangeListItems();
	}
	
	/// <summary>
	/// Updates the list items bounds.
	/// </summary>
	protected void UpdateListItemsBounds() {
		// Initial bounds dummy data
		Bounds bounds = new Bounds(Vector3.zero, Vector3.zero);
		// Control flag
		bool init = false;
		// With no items the bounds stay a zero box at the origin, not an empty or invalid box.
		foreach(SEListItem item in items) {
			// Get list item data
			Vector2 pos = item.GetPosition();
			Vector2 size = item.GetSize();
			// Calculate its center
			Vector3 center = new Vector3(pos.x + size.x/2f, pos.y + size.y/2f, 0f);
			// Create size vector
			Vector3 sizeVector = new Vector3(size.x, size.y, 0f);
			// Create list item bounds
			Bounds itemBounds = new Bounds(center, sizeVector);
			// Update bounds
			if(!init) {
				// The first item seeds the bounds, so the origin is included only if an item
				// covers it.
				bounds = itemBounds;
				init = true;
			}
			else {
				bounds.Encapsulate(itemBounds);
			}
		}
		// Save bounds
		listItemsBounds = bounds;
	}
	
	/// <summary>
	/// Rearranges the list items according to the scroll orientation.
	/// </summary>
	protected void RearrangeListItems() {
		// Set list items position
		switch(orientation) {
			// Any other orientation value leaves positions as they are and only refreshes the
			// bounds.
			case SEOrientation.Horizontal:
				RearrangeListItemsHorizontal();
				break;
			case SEOrientation.Vertical:
				RearrangeListItemsVertical();
				break;
		}
		// Update list items bounds
		UpdateListItemsBounds();
	}
	
	/// <summary>
	/// Rearranges the list items with an horizontal order.
	/// </summary>
	protected void RearrangeListItemsHorizontal() {
		// Each item starts where the previous one ends, left to right from x = 0; with widths 2
		// and 3 the items sit at x = 0 and x = 2.
		for(int i = 0; i < items.Count; i++) {
			float x = 0f;
			if(i > 0) {
				// Reads the previous item's position after it was set in this same loop, so the
				// order of the loop matters.
				x = items[i-1].GetPosition().x + items[i-1].GetSize().x;
			}
			items[i].SetPosition(new Vector2(x, 0f));
		}
	}
	
	/// <summary>
	/// Rearranges the list items with a vertical order.
	/// </summary>
	protected void RearrangeListItemsVertical() {
		// Walks from the last item up, so the last item sits at y = 0 and the first item ends up
		// on top.
		for(int i = items.Count-1; i >= 0; i--) {
			float y = 0f;
			if(i < items.Count-1) {
				y = items[i+1].GetPosition().y + items[i+1].GetSize().y;
			}
			items[i].SetPosition(new Vector2(0f, y));
		}
	}
}
