/*
 * A drink dragged out of the bar shows that drink's bar sprite and follows a touch. It destroys
 * itself when the touch is released or canceled.
 */
using UnityEngine;

public class ACBarCompPulledOutDrink : ACPulledOutDrink
{
	public tk2dSprite drinkImage;

	private int drinkId;
	public override int DrinkId { get { return drinkId; } }
	
	public void Initialize(int drinkId, int fingerId)
	{
		this.drinkId = drinkId;
		
		SETouchable touchable = GetComponent<SETouchable>();
		if (!touchable) { touchable = gameObject.AddComponent<SETouchable>(); }
		touchable.ActivateTouch(fingerId);
			
		ACDrink drink = ACApplication.AppData.Drinks.GetDrink(drinkId);
		drinkImage.spriteId = drinkImage.GetSpriteIdByName(drink.BarCompSpriteName);
	}

	protected override void OnDropped()
	{
		// Base drop handling runs before the object is destroyed.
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
