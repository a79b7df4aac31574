using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Base class for selective scroll lists.
/// </summary>
public abstract class SESelectiveScrollList : SEScrollList {
	/// <summary>
	/// The width of the visible scroll list.
	/// </summary>
	private float visibleWidth;
	
	/// <summary>
	/// The height of the visible scroll list.
	/// </summary>
	private float visibleHeight;
	
	/// <summary>
	/// The anchor of the visible scroll list.
	/// </summary>
	private SEAnchor anchor;
	
	/// <summary>
	/// Flag to indicate if the data is valid for the current screen globals.
	/// </summary>
	private bool contentValid;
	
	/// <summary>
	/// The positions for each list item.
	/// </summary>
	private float[] positions;
	
	/// <summary>
	/// The min position for the scroll list.
	/// </summary>
	private Vector2 minPosition;
	
	/// <summary>
	/// The max position for the scroll list.
	/// </summary>
	private Vector2 maxPosition;
	
	/// <summary>
	/// Adds a list item to the scroll list.
	/// </summary>
	/// <param name="listItem">The list item to add.</param>
	public override void AddListItem(SEListItem listItem) {
		base.AddListItem(listItem);
		contentValid = false;
		// The first item added to an empty list is scrolled to at once, with no animation.
		if(items.Count == 1) {
			// This is the first list item, select it
			SetSelectedListItem(listItem, 0f);
		}
	}
	
	/// <summary>
	/// Adds the list items.
	/// </summary>
	/// <param name="listItems">List items.</param>
	public override void AddListItems(List<SEListItem> listItems) {
		base.AddListItems(listItems);
		contentValid = false;
		// True only when the list was empty before this call, so the first added item becomes
		// selected at once.
		if(items.Count == listItems.Count && listItems.Count > 0) {
			// This is the first set of list items, select the first one
			SetSelectedListItem(items[0], 0f);
		}
	}
	
	/// <summary>
	/// Removes a list item from the scroll list.
	/// </summary>
	/// <returns>True if the list item was removed.</returns>
	/// <param name="listItem">The list item to remove.</param>
	public override bool RemoveListItem(SEListItem listItem) {
		bool removed = base.RemoveListItem(listItem);
		if(removed) {
			// Cached positions are marked stale only if something was actually removed.
			contentValid = false;
		}
		return removed;
	}
	
	/// <summary>
	/// Removes a list of list items from the scroll list.
	/// </summary>
	/// <param name="listItems">The list of list items to be removed.</param>
	public override void RemoveListItems(List<SEListItem> listItems) {
		base.RemoveListItems(listItems);
		contentValid = false;
	}
	
	/// <summary>
	/// Removes all the list items.
	/// </summary>
	public override void RemoveAllListItems() {
		base.RemoveAllListItems();
		contentValid = false;
	}
	
	/// <summary>
	/// This function is called when some list item is updated.
	/// Called by a list item when the size or position of the list item is changed.
	/// </summary>
	/// <param name="listItem">The list item that was updated.</param>
	public override void ListItemUpdated(SEListItem listItem) {
		base.ListItemUpdated(listItem);
		contentValid = false;
	}
	
	/// <summary>
	/// Sets the selected list item.
	/// </summary>
	/// <returns>true if the list item was set as selected.</returns>
	/// <param name="listItem">The list item to be selected.</param>
	/// <param name="time">The time that the transition will take to animate.</param>
	public bool SetSelectedListItem(SEListItem listItem, float time = 1f) {
		// Find the list item in the list
		int index = -1;
		// Matches by reference; the first match wins if an item is in the list twice.
		for(int i = 0; i < items.Count; i++) {
			if(items[i] == listItem) {
				index = i;
				break;
			}
		}
		if(index == -1) {
			// List item not found, return
			return false;
		}
		// Depending on the orientation, move the scroll to the position of the selected item
		switch(orientation) {
			case SEOrientation.Horizontal:
			{
				// Positions come from the scroll area's current size and anchor, which
				// recalculates the cache if any of them changed.
				float[] positions = GetHorizontalPositions(scrollComponent.Width, scrollComponent.Height, scrollComponent.Anchor);
				// Set new scroll list position
				float x = positions[index];
				scrollComponent.SetHorizontalPosition(x, time);
				break;
			}
			case SEOrientation.Vertical:
			{
				float[] positions = GetVerticalPositions(scrollComponent.Width, scrollComponent.Height, scrollComponent.Anchor);
				// Set new scroll list position
				float y = positions[index];
				scrollComponent.SetVerticalPosition(y, time);
				break;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Gets the selected list item.
	/// </summary>
	/// <returns>The selected list item.</returns>
	public SEListItem GetSelectedListItem() {
		// Stays empty for an orientation other than horizontal or vertical, so the method then
		// returns null.
		float[] positions = new float[0];
		float scrollPosition = 0f;
		switch(orientation) {
			case SEOrientation.Horizontal:
			{
				positions = GetHorizontalPositions(scrollComponent.Width, scrollComponent.Height, scrollComponent.Anchor);
				// The list's own local position is taken as the current scroll offset.
				scrollPosition = transform.localPosition.x;
				break;
			}
			case SEOrientation.Vertical:
			{
				positions = GetVerticalPositions(scrollComponent.Width, scrollComponent.Height, scrollComponent.Anchor);
				scrollPosition = transform.localPosition.y;
				break;
			}
		}
		float pos = 0f;
		bool posInit = false;
		float posDiff = float.MaxValue;
		foreach(float p in positions) {
			float diff = Mathf.Abs(scrollPosition - p);
			if(!posInit) {
				posDiff = diff;
				pos = p;
				posInit = true;
			}
			else if(diff < posDiff) {
				posDiff = diff;
				pos = p;
			}
		}
		if(!posInit) {
			return null;
		}
		int index = -1;
		for(int i = 0; i <positions.Length; i++) {
			// Finds the index by value, so two items with the same position resolve to the first
			// of them.
			if(positions[i] == pos) {
				index = i;
				break;
			}
		}
		if(index == -1) {
			return null;
		}
		return items[index];
	}
	
	/// <summary>
	/// Gets the minimum scrolling position.
	/// </summary>
	/// <returns>The minimum scrolling position.</returns>
	/// <param name="visibleWidth">The width of the visible scroll list.</param>
	/// <param name="visibleHeight">The height of the visible scroll list.</param>
	/// <param name="anchor">The anchor of the visible scroll list.</param>
	public override Vector2 GetMinPosition(float visibleWidth, float visibleHeight, SEAnchor anchor) {
		ValidateData(visibleWidth, visibleHeight, anchor);
		return minPosition;
	}
	
	/// <summary>
	/// Gets the maximum scrolling position.
	/// </summary>
	/// <returns>The maximum scrolling position.</returns>
	/// <param name="visibleWidth">The width of the visible scroll list.</param>
	/// <param name="visibleHeight">The height of the visible scroll list.</param>
	/// <param name="anchor">The anchor of the visible scroll list.</param>
	public override Vector2 GetMaxPosition(float visibleWidth, float visibleHeight, SEAnchor anchor) {
		ValidateData(visibleWidth, visibleHeight, anchor);
		return maxPosition;
	}
	
	/// <summary>
	/// Gets the horizontal scrolling positions.
	/// </summary>
	/// <returns>The horizontal scrolling positions.</returns>
	/// <param name="visibleWidth">The width of the visible scroll list.</param>
	/// <param name="visibleHeight">The height of the visible scroll list.</param>
	/// <param name="anchor">The anchor of the visible scroll list.</param>
	public override float[] GetHorizontalPositions(float visibleWidth, float visibleHeight, SEAnchor anchor) {
		ValidateData(visibleWidth, visibleHeight, anchor);
		return positions;
	}
	
	/// <summary>
	/// Gets the vertical scrolling positions.
	/// </summary>
	/// <returns>The vertical scrolling positions.</returns>
	/// <param name="visibleWidth">The width of the visible scroll list.</param>
	/// <param name="visibleHeight">The height of the visible scroll list.</param>
	/// <param name="anchor">The anchor of the visible scroll list.</param>
	public override float[] GetVerticalPositions(float visibleWidth, float visibleHeight, SEAnchor anchor) {
		ValidateData(visibleWidth, visibleHeight, anchor);
		return positions;
	}
	
	/// <summary>
	/// Validates the data for the current visible dimensions.
	/// </summary>
	/// <param name="visibleWidth">The width of the visible scroll list.</param>
	/// <param name="visibleHeight">The height of the visible scroll list.</param>
	/// <param name="anchor">The anchor of the visible scroll list.</param>
	private void ValidateData(float visibleWidth, float visibleHeight, SEAnchor anchor) {
		// Recalculates on any change of content, size or anchor; compared with exact float
		// equality.
		if(!contentValid || this.visibleWidth != visibleWidth || this.visibleHeight != visibleHeight || this.anchor != anchor) {
			// Data is invalid, recalculate
			contentValid = true;
			this.visibleWidth = visibleWidth;
			this.visibleHeight = visibleHeight;
			this.anchor = anchor;
			RecalculateData();
		}
	}
	
	/// <summary>
	/// Recalculates the scrolling data.
	/// </summary>
	private void RecalculateData() {
		// Calculate positions for the scroll component
		CalculateMinPosition();
		CalculateMaxPosition();
		switch(orientation) {
			case SEOrientation.Horizontal:
			{
				CalculateHorizontalPositions();
				break;
			}
			case SEOrientation.Vertical:
			{
				CalculateVerticalPositions();
				break;
			}
		}
	}
	
	/// <summary>
	/// Calculates the's scroll component min position.
	/// </summary>
	private void CalculateMinPosition() {
		// With no items the min position is the anchor adjustment of zero alone.
		Vector2 position = Vector2.zero;
		if(items.Count > 0) {
			switch(orientation) {
				case SEOrientation.Horizontal:
				{
					Vector2 size = items[items.Count-1].GetSize();
					Vector2 pos = items[items.Count-1].GetPosition();
					// Offset that puts the last item's center at the middle of the visible width;
					// with width 10 and an item at x 20 of width 4, this is 5 - 22 = -17.
					position.x = visibleWidth/2f - (pos.x + size.x/2f);
					break;
				}
				case SEOrientation.Vertical:
				{
					Vector2 size = items[0].GetSize();
					Vector2 pos = items[0].GetPosition();
					// The first item is the top one in vertical layout, so its centering gives the
					// lowest scroll value.
					position.y = visibleHeight/2f - (pos.y + size.y/2f);
					break;
				}
			}
		}
		position = UpdateLowerLeftPositionByAnchor(position, visibleWidth, visibleHeight, anchor);
		minPosition = position;
	}
	
	/// <summary>
	/// Calculates the's scroll component max position.
	/// </summary>
	public void CalculateMaxPosition() {
		Vector2 position = Vector2.zero;
		if(items.Count > 0) {
			switch(orientation) {
				case SEOrientation.Horizontal:
				{
					Vector2 size = items[0].GetSize();
					Vector2 pos = items[0].GetPosition();
					// Centering the first item gives the highest horizontal scroll value, since
					// later items lie further right.
					position.x = visibleWidth/2f - (pos.x + size.x/2f);
					break;
				}
				case SEOrientation.Vertical:
				{
					Vector2 size = items[items.Count-1].GetSize();
					Vector2 pos = items[items.Count-1].GetPosition();
					// The last item sits at y = 0 in vertical layout, so its centering gives the
					// highest scroll value.
					position.y = visibleHeight/2f - (pos.y + size.y/2f);
					break;
				}
			}
		}
		position = UpdateLowerLeftPositionByAnchor(position, visibleWidth, visibleHeight, anchor);
		maxPosition = position;
	}
	
	/// <summary>
	/// Calculates the's scroll component horizontal positions.
	/// The first position is always the list's scroll component max position,
	/// the last one is the min.
	/// </summary>
	public void CalculateHorizontalPositions() {
		float[] list = new float[items.Count];
		for(int i = 0; i < items.Count; i++) {
			Vector2 size = items[i].GetSize();
			Vector2 pos = items[i].GetPosition();
			Vector2 position = Vector2.zero;
			// Each entry is the scroll value that centers item i; entries fall as i grows because
			// items run left to right.
			position.x = visibleWidth/2f - (pos.x + size.x/2f);
			position = UpdateLowerLeftPositionByAnchor(position, visibleWidth, visibleHeight, anchor);
			list[i] = position.x;
		}
		positions = list;
	}
	
	/// <summary>
	/// Calculates the's scroll component vertical positions.
	/// The first position is always the list's scroll component min position,
	/// the last one is the max.
	/// </summary>
	public void CalculateVerticalPositions() {
		float[] list = new float[items.Count];
		for(int i = 0; i < items.Count; i++) {
			Vector2 size = items[i].GetSize();
			Vector2 pos = items[i].GetPosition();
			Vector2 position = Vector2.zero;
			// Entries rise as i grows because later items lie lower in vertical layout.
			position.y = visibleHeight/2f - (pos.y + size.y/2f);
			position = UpdateLowerLeftPositionByAnchor(position, visibleWidth, visibleHeight, anchor);
			list[i] = position.y;
		}
		positions = list;
	}
}
