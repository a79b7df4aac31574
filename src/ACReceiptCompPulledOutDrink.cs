/*
 * Pulled-out receipt drink that shows the receipt sprite and follows the bound finger. It destroys
 * itself on release or cancel.
 */
using UnityEngine;

public class ACReceiptCompPulledOutDrink : ACPulledOutDrink
{
	public tk2dSprite drinkImage;

	private int drinkId;
	public override int DrinkId { get { return drinkId; } }
	
	public void Initialize(int drinkId, int fingerId)
	{
		this.drinkId = drinkId;
		
		// Binds the touch to the finger that pulled the drink, so the drag continues without a new
		// touch down.
		SETouchable touchable = GetComponent<SETouchable>();
		if (!touchable) { touchable = gameObject.AddComponent<SETouchable>(); }
		touchable.ActivateTouch(fingerId);
			
		ACDrink drink = ACApplication.AppData.Drinks.GetDrink(drinkId);
		drinkImage.spriteId = drinkImage.GetSpriteIdByName(drink.ReceiptCompSpriteName);
	}

	protected override void OnDropped()
	{
		base.OnDropped();
		
		Destroy(gameObject);	
	}

	public void OnTouchUp(SETouch touch) {
		OnDropped();
	}
	
	public void OnTouchCanceled(SETouch touch) {
		OnDropped();
	}
}
