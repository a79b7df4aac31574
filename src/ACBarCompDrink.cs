/*
 * One drink in the bar. Initialize takes its sprite, collider width and label from the drink's
 * data, and the touch callbacks sort each touch into a click or a pull-out. A touch-down records
 * the world position and restarts a stopwatch. A touch-up within 350 ms that stays within 20 units
 * of the start on each axis raises Clicked. A move more than 200 world units vertically from the
 * start cancels the touch and raises PulledOut. Initialize must come before any touch, because it
 * creates the stopwatch.
 */
using UnityEngine;
using System;
using System.Diagnostics;

public class ACBarCompDrink : SEColliderListItem {
	public tk2dSprite drinkImage;
	public ACBarCompDrinkLabel drinkLabel;

	/// <summary>
	/// Id napoje.
	/// </summary>
	private int drinkId;
	private Vector3 touchDownPos;
	private DateTime touchDownStartTime;
	private Stopwatch touchStopwatch;

	public event EventHandler<PulledOutEventArgs> PulledOut;
	public event EventHandler<ClickedEventArgs> Clicked;

	/// <summary>
	/// Vertical distance in world units past which a drag counts as pulling the drink out.
	/// </summary>
	private const float pullOutYLimit = 200;
	/// <summary>
	/// A touch held longer than this many milliseconds is never a click.
	/// </summary>
	private const long clickMaxDurationMs = 350;
	/// <summary>
	/// Half the edge of the box around the touch-down point within which the release must land to
	/// count as a click.
	/// </summary>
	private const float clickMaxPosTolerance = 20;

	/// <summary>
	/// Drink.
	/// </summary>
	/// <param name="drinkId"></param>
	public void Initialize(int drinkId) {
		this.drinkId = drinkId;
		touchStopwatch = new Stopwatch();
		ACDrink drink = ACApplication.AppData.Drinks.GetDrink(drinkId);
		drinkImage.spriteId = drinkImage.GetSpriteIdByName(drink.BarCompSpriteName);

		// This assumes a BoxCollider; only its width changes to the drink's width, and its height
		// and depth are kept.
		BoxCollider boxCollider = GetComponent<Collider>() as BoxCollider;
		boxCollider.size = new Vector3(drink.BarCompDrinkWidth, boxCollider.size.y, boxCollider.size.z);

		drinkLabel.transform.localPosition = new Vector3(
			drink.BarCompLabelCenterPos.x,
			drink.BarCompLabelCenterPos.y,
			drinkLabel.transform.localPosition.z);

		drinkLabel.SetText(drink.NameTextKey);
		// The edited look is shown when either the alcohol volume or the glass size differs from
		// its default.
		drinkLabel.SetEditedLook(!drink.IsDefault());
	}

	/// <summary>
	/// Zavola se pokud je napoj vytahnut z kompozitu.
	/// </summary>
	/// <param name="touchPos"></param>
	/// <param name="fingerId"></param>
	private void OnPulledOut(Vector3 touchPos, int fingerId) {
		if (PulledOut != null)
			PulledOut(this, new PulledOutEventArgs(touchPos, fingerId, drinkId));
	}

	/// <summary>
	/// Zavola se pokud se kliklo na napoj.
	/// </summary>
	private void OnClicked() {
		if (Clicked != null)
			Clicked(this, new ClickedEventArgs(drinkId, touchDownStartTime));
	}

	public void OnTouchDown(SETouch touch) {
		// The screen position is converted to world space so it can be compared with the
		// world-unit limits above.
		Vector3 touchWorld =
			Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y));
		touchDownPos = touchWorld;
		touchDownStartTime = DateTime.Now;
		touchStopwatch.Reset();
		touchStopwatch.Start();
	}

	public void OnTouchUp(SETouch touch) {
		Vector3 touchWorld =
			Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y));

		touchStopwatch.Stop();
		long touchTime = touchStopwatch.ElapsedMilliseconds;

		// kontrola vdalenosti pozice stisku a pusteni
		Bounds range = new Bounds(touchDownPos, new Vector3(clickMaxPosTolerance*2, clickMaxPosTolerance*2, clickMaxPosTolerance*2));
		// Both the time limit and the position check must pass; otherwise the touch-up raises
		// nothing.
		if (touchTime <= clickMaxDurationMs && range.Contains(touchWorld)) {
			OnClicked();
		}
	}

	public void OnTouchCanceled(SETouch touch) {
		// A cancelled touch only stops the timer, so it never produces a click.
		touchStopwatch.Stop();
	}

	public void OnTouchMoved(SETouch touch) {
		Vector3 touchWorld =
			Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y));

		// Only the vertical offset is checked, so a horizontal drag of any length never pulls the
		// drink out.
		if (Math.Abs(touchWorld.y - touchDownPos.y) > pullOutYLimit) {
			GetComponent<SETouchable>().CancelTouch();
			OnPulledOut(touchWorld, touch.fingerId);
		}
	}

	/// <summary>
	/// Parametry eventu PulledOut.
	/// </summary>
	public class PulledOutEventArgs : EventArgs {
		private Vector3 touchPos;
		private int fingerId;
		private int drinkId;

		public PulledOutEventArgs(Vector3 touchPos, int fingerId, int drinkId) {
			this.touchPos = touchPos;
			this.fingerId = fingerId;
			this.drinkId = drinkId;
		}

		public Vector3 TouchPos { get { return touchPos; } }
		public int FingerId { get { return fingerId; } }
		public int DrinkId { get { return drinkId; } }
	}

	/// <summary>
	/// Parametry eventu Clicked.
	/// </summary>
	public class ClickedEventArgs : EventArgs {
		private int drinkId;
		private DateTime touchDownStartTime;

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="drinkId"></param>
		/// <param name="touchDownStartTime"></param>
		public ClickedEventArgs(int drinkId, DateTime touchDownStartTime) {
			this.drinkId = drinkId;
			this.touchDownStartTime = touchDownStartTime;
		}

		public int DrinkId { get { return drinkId; } }
		public DateTime TouchDownStartTime { get { return touchDownStartTime; } }
	}
}
