using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Komponenta pro nastaveni vlastnosti napoje.
/// </summary>
public class ACDrinkPropertyComp : MonoBehaviour
{
	// scroll komponenta pro vizualizaci zvoleneho mnozstvi
	public SEScrollComponent scrollComp = null;
	// mrizka pro Scoll komponentu
	public ACDrinkPropertyCompItem itemPrefab = null;

	// vertical Scroll list
	private SEVerticalSelectiveScrollList scrollList = null;

	// hodnoty vlastnosti nastavenyho napoje
	private ACDrinkPropertyValues drinkPropertyValues = null;
	// seznam nastavenych schopnych by vybrany hodnot
	private List<SEListItem> listItems = null;

	/// <summary>
    /// Funkce pro inicializaci komponenty pro nastaveni vlastnosti napoje.
    /// </summary>
	protected void Initialize(ACDrinkPropertyValues drinkPropertyValues)
	{
		// The cast yields null if the scroll content is not a vertical selective list, and every
		// later use of scrollList would then throw.
		scrollList = scrollComp.ScrollContent as SEVerticalSelectiveScrollList;
		// The prefab stays inactive as a template; each clone is switched on in InitScrollItem.
		itemPrefab.gameObject.SetActive(false);
		this.drinkPropertyValues = drinkPropertyValues;

		InitializeScrollComp();
	}

	/// <summary>
    /// Funkce pro inicializaci Scroll komponenty.
    /// </summary>
	private void InitializeScrollComp()
	{
		// Values are rounded to the number of decimals in the increment so float drift cannot
		// break the equality tests below. With an increment of 0.05 that is two places, and 0.1 +
		// 0.05 becomes exactly 0.15.
		int numberDecimalDigits = SEFloat.NumberDecimalPlaces(drinkPropertyValues.ValueInc);
		float runningValue = (float) Math.Round(drinkPropertyValues.ValueMin, numberDecimalDigits);
		float actValue = (float) Math.Round(drinkPropertyValues.ValueAct, numberDecimalDigits);

		listItems = new List<SEListItem>();

		SEListItem selectedItem = null;
		// Min above max leaves the list empty, and listItems[0] below then throws.
		while (runningValue <= drinkPropertyValues.ValueMax)
		{
			// vytvort novy list item
			ACDrinkPropertyCompItem listItem = InitScrollItem(runningValue, numberDecimalDigits);

			// pridej item do pole itemu
			listItems.Add(listItem);

			// pokus se nastavit vybrany item
			if (listItem.PropertyValue == actValue)
				selectedItem = listItem;

			// Rounding after each step keeps the error from adding up over many steps, so the last
			// value can still match ValueMax.
			runningValue += drinkPropertyValues.ValueInc;
			runningValue = (float) Math.Round(runningValue, numberDecimalDigits);
		}

		// pridej pole itemu do scrollu
		scrollList.AddListItems(listItems);

		// nastav vychozi item
		if (selectedItem == null)
			selectedItem = listItems[0];

		// A time of zero selects the item without animation.
		scrollList.SetSelectedListItem(selectedItem, 0.0f);
	}

	/// <summary>
    /// Funkce pro inicializaci polozky. 
    /// </summary>
	private ACDrinkPropertyCompItem InitScrollItem(float itemValue, int numberDecimalDigits)
	{
		ACDrinkPropertyCompItem listItem = GameObject.Instantiate(itemPrefab);
		listItem.gameObject.SetActive(true);
		listItem.Initialize(itemValue, numberDecimalDigits);
		return listItem;
	}

	/// <summary>
    /// Zjisti aktualni hodnotu vlastnosti napoje.
    /// </summary>
	protected float GetSelectedValue()
	{
		ACDrinkPropertyCompItem drinkPropertyCompItem = scrollList.GetSelectedListItem() as ACDrinkPropertyCompItem;
		return drinkPropertyCompItem.PropertyValue;
	}

	/// <summary>
    /// Nastavi komponentu do stavu, kdy jsou zobrazeny vychozi hodnoty vlastnosti napoje.
    /// </summary>
	public void SetDefaultValue()
	{
		// Nothing is selected if no generated value equals ValueDef exactly, for example when
		// ValueDef is not min plus a whole number of increments.
		foreach (SEListItem listItem in listItems)
		{
			ACDrinkPropertyCompItem drinkPropertyCompItem = listItem as ACDrinkPropertyCompItem;
			if (drinkPropertyCompItem.PropertyValue == drinkPropertyValues.ValueDef)
			{
				// Unlike Initialize, this change is animated over one second.
				scrollList.SetSelectedListItem(drinkPropertyCompItem, 1.0f);
				break;
			}
		}
	}
}
