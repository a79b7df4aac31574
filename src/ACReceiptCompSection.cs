/*
 * One time section of the receipt, made of a start-time label, a day separator and a row of
 * drinks. It forwards pulled-out events from its row and grows its box collider to cover the row
 * whenever the row's bounds change. It also acts as a drop target. A pulled-out drink whose
 * collider centre lies inside this section's x range highlights the label, and dropping it there
 * adds its drink id to the row.
 */
using UnityEngine;
using System;

public class ACReceiptCompSection : SEColliderListItem {
	public tk2dSprite daySeparator;
	public ACReceiptCompSectionLabel label;
	public ACReceiptCompSectionDrinks drinks;

	private DateTime startTime;
	public DateTime StartTime { get { return startTime; } }

	private bool isActivated = false;
	
	public event EventHandler<ACReceiptCompDrink.PulledOutEventArgs> DrinkPulledOut;
	
	public void Initialize(ACReceiptSection sectionData) {
		startTime = sectionData.StartTime;
		
		isActivated = false;
		
		// The separator shows only for a section that starts at exactly midnight.
		if (startTime.Hour == 0 && startTime.Minute == 0)
		{
			daySeparator.gameObject.SetActive(true);
		}
		else
		{
			daySeparator.gameObject.SetActive(false);
		}
		
		label.Initialize(startTime);

		// Subscribed before drinks.Initialize so the collider already follows the items added
		// during initialization.
		drinks.BoundsChanged += HandleDrinksBoundsChanged;	
		drinks.DrinkPulledOut += HandleDrinksDrinkPulledOut;
		drinks.Initialize(sectionData);
	}
	
	public float GetColliderCenterZ()
	{
		Collider collider = GetComponent<Collider>();
		return collider.bounds.center.z;
	}
	
	private void Activate(ACPulledOutDrink drink)
	{
		// The flag keeps Dropped from being subscribed twice while the drink stays over the
		// section.
		if (isActivated) { return; }
		
		label.SetActiveLook(true);
		isActivated = true;
		drink.Dropped += HandleDrinkDropped;
	}
	
	private void Deactivate(ACPulledOutDrink drink)
	{
		if (!isActivated) { return; }
		
		label.SetActiveLook(false);
		isActivated = false;
		drink.Dropped -= HandleDrinkDropped;
	}
	
	void OnTriggerStay(Collider triggerCollider) {
		ACPulledOutDrink drink = triggerCollider.gameObject.GetComponent<ACPulledOutDrink>();
		if (drink != null)
		{
			// Only the x axis decides, and a centre exactly on either edge counts as inside.
			if (GetComponent<Collider>().bounds.min.x <= triggerCollider.bounds.center.x &&
				GetComponent<Collider>().bounds.max.x >= triggerCollider.bounds.center.x)
			{
				Activate(drink);			
			} 
				
			if (GetComponent<Collider>().bounds.min.x > triggerCollider.bounds.center.x ||
				GetComponent<Collider>().bounds.max.x < triggerCollider.bounds.center.x)
			{
				Deactivate(drink);
			}
		}
	}
	
	void OnTriggerExit(Collider triggerCollider) {
		ACPulledOutDrink drink = triggerCollider.gameObject.GetComponent<ACPulledOutDrink>();
		if (drink != null)
		{
			Deactivate(drink);		
		}
	}
	
	private void HandleDrinksDrinkPulledOut(object sender, ACReceiptCompDrink.PulledOutEventArgs e)
	{
		if (DrinkPulledOut != null)
		{
			DrinkPulledOut(this, e);
		}
	}

	/// <summary>
	/// Deactivates first, so the handler is removed and the label reset before the drink is added.
	/// </summary>
	private void HandleDrinkDropped(object sender, EventArgs e)
	{
		ACPulledOutDrink drink = sender as ACPulledOutDrink;
		Deactivate(drink);
		drinks.AddDrink(drink.DrinkId);
	}

	private void HandleDrinksBoundsChanged(object sender, System.EventArgs e)
	{
		ACReceiptCompSectionDrinks drinksComp = sender as ACReceiptCompSectionDrinks;
		Bounds drinksBounds = drinksComp.GetBounds();
		
		BoxCollider boxCollider = GetComponent<BoxCollider>();
		
		// The left edge stays fixed and the right edge moves to the row's right edge. For example,
		// a collider min x of 100 and a row max x of 260 give a width of 160 centred at 180, which
		// is then converted to local space.
		Vector3 boxColliderTargetSize = new Vector3(
			drinksBounds.max.x - boxCollider.bounds.min.x,
			boxCollider.bounds.size.y,
			boxCollider.bounds.size.z
			);
		Vector3 boxColliderTargetCenter = new Vector3(
			boxCollider.bounds.min.x + (boxColliderTargetSize.x/2f),
			boxCollider.bounds.center.y,
			boxCollider.bounds.center.z
			);
		
		boxCollider.size = boxColliderTargetSize;
		boxCollider.center = transform.InverseTransformPoint(boxColliderTargetCenter);
		
		UpdateSize();
	}
}
