/*
 * One drink on a receipt section. It shows the drink's receipt sprite, and its box collider width
 * comes from the drink data. A touch that moves vertically more than the limit from where it went
 * down cancels this item's touch and raises PulledOut with the world position, finger id and drink
 * id.
 */
using UnityEngine;
using System;

public class ACReceiptCompDrink : ACReceiptCompDrinkItem
{
	public tk2dSprite drinkImage;
	
	/// <summary>
	/// Immutable payload passed up from the drink to the section row, the section and the receipt.
	/// </summary>
	public class PulledOutEventArgs : System.EventArgs
	{
		private Vector3 touchPos;
		private int fingerId;
		private int drinkId;
		
		public PulledOutEventArgs(Vector3 touchPos, int fingerId, int drinkId)
		{
			this.touchPos = touchPos;
			this.fingerId = fingerId;
			this.drinkId = drinkId;
		}
		
		public Vector3 TouchPos { get { return touchPos; } }
		public int FingerId { get { return fingerId; } }
		public int DrinkId { get { return drinkId; } }
	}
	
	public event EventHandler<PulledOutEventArgs> PulledOut;
	
	private int drinkId;
	public int DrinkId { get { return drinkId; } }

	private Vector3 touchDownPos;
	/// <summary>
	/// Vertical drag distance in world units. For example, touching down at y 10 and moving to y
	/// 170 gives 160, which pulls the drink out.
	/// </summary>
	private const float pullOutYLimit = 150f;
	
	public void Initialize(int drinkId)
	{
		this.drinkId = drinkId;
		
		ACDrink drink = ACApplication.AppData.Drinks.GetDrink(drinkId);
		drinkImage.spriteId = drinkImage.GetSpriteIdByName(drink.ReceiptCompSpriteName);
		
		BoxCollider boxCollider = GetComponent<Collider>() as BoxCollider;
		// Only the width changes; height and depth keep the prefab's values.
		boxCollider.size = new Vector3(drink.ReceiptCompDrinkWidth, boxCollider.size.y, boxCollider.size.z);
	}

	private void OnPulledOut(Vector3 touchPos, int fingerId)
	{
		if (PulledOut != null)
		{
			PulledOut(this, new PulledOutEventArgs(touchPos, fingerId, drinkId));
		}
	}
	
	public void OnTouchDown(SETouch touch) {
		Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y));
		touchDownPos = touchPos;
	}
	
	public void OnTouchMoved(SETouch touch) {
		Vector3 touchPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y));
		if (Math.Abs(touchPos.y - touchDownPos.y) > pullOutYLimit) {
			GetComponent<SETouchable>().CancelTouch();
			OnPulledOut(touchPos, touch.fingerId);
		}
	}
}
