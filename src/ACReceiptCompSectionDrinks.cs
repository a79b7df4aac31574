/*
 * Lays out a section's drinks left to right, followed by placeholder silhouettes, and keeps the
 * receipt section data in step with them. items holds the drinks in the same order as drinks, then
 * one trailing silhouette, or two when there are no drinks. Every add or remove lays the row out
 * again and raises BoundsChanged. Pulling a drink out removes it from the row and the data before
 * the event is passed on.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ACReceiptCompSectionDrinks : MonoBehaviour
{
	public ACReceiptCompDrink drinkPrefab;
	public ACReceiptCompDrinkSilhouette drinkSilhouettePrefab;
	
	private ACReceiptSection sectionData;
	
	private List<ACReceiptCompDrinkItem> items;
	private List<ACReceiptCompDrink> drinks;
	
	public event EventHandler BoundsChanged;
	private void OnBoundsChanged()
	{
		if (BoundsChanged != null)
		{
			BoundsChanged(this, new EventArgs());
		}
	}
	
	public event EventHandler<ACReceiptCompDrink.PulledOutEventArgs> DrinkPulledOut;
	
	public void Initialize(ACReceiptSection sectionData)
	{
		this.sectionData = sectionData;
		
		drinkPrefab.gameObject.SetActive(false);
		drinkSilhouettePrefab.gameObject.SetActive(false);
		
		items = new List<ACReceiptCompDrinkItem>();

		drinks = LoadDrinks(sectionData);
		for (int i=0; i<drinks.Count; i++)
		{
			AddItem(drinks[i], i);
		}
		// For an empty section, one silhouette here plus the trailing one below makes two.
		if (drinks.Count == 0)
		{
			AddItem(InitDrinkSilhouette(), 0);
		}
		
		AddItem(InitDrinkSilhouette(), items.Count);
	}
	
	private List<ACReceiptCompDrink> LoadDrinks(ACReceiptSection sectionData)
	{
		List<ACReceiptCompDrink> drinks = new List<ACReceiptCompDrink>();
		
		foreach (int drinkId in sectionData.DrinksIds)
		{
			ACReceiptCompDrink drink = InitDrink(drinkId);
			drinks.Add(drink);
		}
		
		return drinks;
	}
	
	private ACReceiptCompDrink InitDrink(int drinkId)
	{
		ACReceiptCompDrink drink = Instantiate(drinkPrefab);
		drink.gameObject.SetActive(true);
		drink.Initialize(drinkId);
		drink.PulledOut += HandleDrinkPulledOut;
		return drink;
	}
	
	private void HandleDrinkPulledOut(object sender, ACReceiptCompDrink.PulledOutEventArgs e)
	{
		ACReceiptCompDrink drink = sender as ACReceiptCompDrink;
		
		RemoveDrink(drink);
		
		if (DrinkPulledOut != null) { DrinkPulledOut(this, e); }
	}
	
	private ACReceiptCompDrinkSilhouette InitDrinkSilhouette()
	{
		ACReceiptCompDrinkSilhouette drinkSilhouette = Instantiate(drinkSilhouettePrefab);
		drinkSilhouette.gameObject.SetActive(true);
		return drinkSilhouette;
	}
	
	private void AddItem(ACReceiptCompDrinkItem item, int index)
	{
		items.Insert(index, item);

		// Restores the local position after reparenting, because reparenting keeps the world
		// position.
		Vector3 itemPos = item.transform.localPosition;
		item.transform.parent = transform;
		item.transform.localPosition = itemPos;
		
		ArrangeItems();

		OnBoundsChanged();
	}
	
	private void RemoveItem(ACReceiptCompDrinkItem item)
	{
		items.Remove(item);
		
		Destroy(item.gameObject);
	
		ArrangeItems();
		
		OnBoundsChanged();
	}
	
	private void ArrangeItems()
	{
		// Each item starts where the previous one ends, so widths of 30 and 40 put items at x 0,
		// 30 and 70.
		for (int i=0; i<items.Count; i++)
		{
			float xPos = 0;
			if (i > 0)
			{
				xPos = items[i-1].GetPosition().x + items[i-1].GetSize().x;
			}
			items[i].SetPosition(new Vector2(xPos, 0));
		}
	}
	
	private Bounds GetItemsBounds()
	{
		// With no items, the result stays a zero-size box at the origin.
		Bounds itemsBounds = new Bounds(Vector3.zero, Vector3.zero);
		
		bool initialized = false;
		foreach (ACReceiptCompDrinkItem item in items)
		{
			Vector2 itemPos = item.GetPosition();
			Vector2 itemSize = item.GetSize();
			Vector3 itemCenter = new Vector3(itemPos.x + (itemSize.x / 2f), itemPos.y + (itemSize.y / 2f), 0);
			Vector3 itemSize3 = new Vector3(itemSize.x, itemSize.y, 0);
			itemCenter = transform.TransformPoint(itemCenter);
			Bounds itemBounds = new Bounds(itemCenter, itemSize3);
			
			if (!initialized)
			{
				itemsBounds = itemBounds;
				initialized = true;
			}
			else
			{
				itemsBounds.Encapsulate(itemBounds);
			}
		}
		
		return itemsBounds;
	}
	
	private void AddDrink(ACReceiptCompDrink drink)
	{
		drinks.Add(drink);
		sectionData.AddDrink(drink.DrinkId);
		
		// Inserts after the existing drinks and before the silhouettes. If that leaves two
		// silhouettes, as when the section was empty, the last one is removed.
		AddItem(drink, drinks.Count - 1);
		
		if (items.Count - drinks.Count > 1)
		{
			ACReceiptCompDrinkItem itemToRemove = items[items.Count - 1];
			RemoveItem(itemToRemove);
		}
	}
	
	private void RemoveDrink(ACReceiptCompDrink drink)
	{
		// The index is read before removal because the section data removes by position.
		int drinkSectionIndex = drinks.IndexOf(drink);
		
		drinks.Remove(drink);
		sectionData.RemoveDrink(drinkSectionIndex);

		RemoveItem(drink);
		
		// A section that is now empty gets its second silhouette back.
		if (drinks.Count == 0)
		{
			AddItem(InitDrinkSilhouette(), items.Count);
		}
	}
	
	public void AddDrink(int drinkId)
	{
		AddDrink(InitDrink(drinkId));
	}
	
	public Bounds GetBounds()
	{
		return GetItemsBounds();
	}
}
