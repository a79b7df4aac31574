/*
 * Builds the horizontally scrolling bar with one item per drink from the app data, and relays the
 * items' pull-out and click events to its own listeners. Initialize restores the saved scroll
 * position. The position is saved whenever a horizontal move finishes or is cancelled. A click
 * whose touch-down falls within 100 ms of the last scroll cancel is dropped, because a single
 * touch can fire both events. Initialize must run before any events arrive, since it fetches the
 * scroll component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ACBarComp : MonoBehaviour {
	public event EventHandler<ACBarCompDrink.PulledOutEventArgs> DrinkPulledOut;
	public event EventHandler<ACBarCompDrink.ClickedEventArgs> DrinkClicked;
	public ACBarCompDrink drinkPrefab;
	public ACBarCompPulledOutDrink pulledOutDrinkPrefab;

	private SEScrollComponent scrollComp;
	private DateTime scrollingCancelledTime;

	public void Initialize() {
		scrollComp = GetComponent<SEScrollComponent>();
		// The prefabs only serve as templates, so they are hidden here, and InitDrinkItem
		// re-enables each clone.
		drinkPrefab.gameObject.SetActive(false);
		pulledOutDrinkPrefab.gameObject.SetActive(false);

		ACDrink[] drinks = ACApplication.AppData.Drinks.GetDrinks();
		List<SEListItem> drinkItems = new List<SEListItem>();
		foreach (ACDrink drink in drinks) {
			ACBarCompDrink drinkItem = InitDrinkItem(drink.Id);
			drinkItem.PulledOut += HandleDrinkPulledOut;
			drinkItem.Clicked += HandleDrinkItemClicked;
			drinkItems.Add(drinkItem);
		}
		// This assumes the scroll content is a horizontal list; any other type gives null and
		// AddListItems throws.
		SEHorizontalScrollList contentList = scrollComp.ScrollContent as SEHorizontalScrollList;
		contentList.AddListItems(drinkItems);

		SetupScrollCompContentPos();

		scrollComp.HorizontalMoveFinished += HandleScrollCompHorizontalMoveFinished;
		scrollComp.HorizontalMoveCanceled += HandleScrollCompHorizontalMoveCanceled;
	}

	private void SetupScrollCompContentPos() {
		// The saved position is applied only after a move has been saved once, so on first use the
		// component keeps its own starting position.
		if (ACApplication.AppData.BarSceneData.IsBarCompContentPosValid) {
			scrollComp.ContentPosition = ACApplication.AppData.BarSceneData.BarCompContentPos;
		}
	}

	private ACBarCompDrink InitDrinkItem(int drinkId) {
		ACBarCompDrink drinkItem = Instantiate(drinkPrefab);
		drinkItem.gameObject.SetActive(true);
		drinkItem.Initialize(drinkId);
		return drinkItem;
	}

	/// <summary>
	/// Handles the drink pulled out.
	/// </summary>
	/// <param name="eventArgs"></param>
	private void HandleDrinkPulledOut(object sender, ACBarCompDrink.PulledOutEventArgs eventArgs) {
		GetComponent<SETouchable>().CancelTouch();
		if (DrinkPulledOut != null)
			DrinkPulledOut(this, eventArgs);
	}

	private void HandleDrinkItemClicked(object sender, ACBarCompDrink.ClickedEventArgs eventArgs) {
		// Only the time of day is compared, in milliseconds. For example, a cancel at 12:00:00.050
		// gives 43200050 and a touch-down at 12:00:00.000 gives 43200000, which lies inside the
		// window of 43199950 to 43200150, so the click is ignored. Before any cancel, the field
		// holds the DateTime default, whose time of day is 0.
		double touchDownMsDelta = eventArgs.TouchDownStartTime.TimeOfDay.TotalMilliseconds;
		double scrollingCancelledTimeDelta = scrollingCancelledTime.TimeOfDay.TotalMilliseconds;
		if (touchDownMsDelta > scrollingCancelledTimeDelta - 100 && touchDownMsDelta < scrollingCancelledTimeDelta + 100)
		{
			// eventy se prekryvaji -> aktivoval se cancel i clicked event, pri rychle animaci tlaci.
		}
		else
		{
			if (DrinkClicked != null)
				DrinkClicked(this, eventArgs);
		}
	}

	/// <summary>
	/// Handles the scroll comp horizontal move finished.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">Event arguments.</param>
	private void HandleScrollCompHorizontalMoveFinished(object sender, SEScrollComponentEventArgs e) {
		SaveScrollCompContentPos();
	}

	/// <summary>
	/// Handles the scroll comp horizontal move canceled.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">E.</param>
	private void HandleScrollCompHorizontalMoveCanceled(object sender, SEScrollComponentEventArgs e) {
		// The time is stored before saving so that HandleDrinkItemClicked can compare click times
		// against it.
		scrollingCancelledTime = DateTime.Now;
		SaveScrollCompContentPos();
	}

	/// <summary>
	/// Ulozi aktualni pozici kompozitu.
	/// </summary>
	private void SaveScrollCompContentPos() {
		// The position and the valid flag are set together so that the next Initialize restores
		// this position.
		ACApplication.AppData.BarSceneData.BarCompContentPos = scrollComp.ContentPosition;
		ACApplication.AppData.BarSceneData.IsBarCompContentPosValid = true;
	}
}
