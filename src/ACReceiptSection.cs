using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tirda pro praci s daty davek pragrafu.
/// </summary>
public class ACReceiptSection {
	/// <summary>
	/// Data, se kterymi se v teto tride pracuje.
	/// </summary>
	private ACReceiptSectionData_v1_0 sectionPersistData;

	/// <summary>
	/// Konstruktor.
	/// </summary>
	/// <param name="sectionPersistData"></param>
	public ACReceiptSection(ACReceiptSectionData_v1_0 sectionPersistData) {
		this.sectionPersistData = sectionPersistData;
	}

	/// <summary>
	/// Cas zacatku davky.
	/// </summary>
	/// <value>The date.</value>
	public System.DateTime StartTime { get { return sectionPersistData.startTime; } }

	/// <summary>
	/// Doba trvani.
	/// </summary>
	public float DurationMin { get { return sectionPersistData.durationMin; } }

	/// <summary>
	/// A new list is built on each read; ids are resolved through the global drink table, and an
	/// unknown id throws.
	/// </summary>
	public List<ACDrink> Drinks {
		get {
			List<ACDrink> drinks = new List<ACDrink>();
			foreach (int drinkId in sectionPersistData.drinksIds) {
				ACDrink drink = ACApplication.AppData.Drinks.GetDrink(drinkId);
				drinks.Add(drink);
			}
			return drinks;
		}
	}
	/// <summary>
	/// A copy, so editing it does not change the section.
	/// </summary>
	public List<int> DrinksIds { get { return new List<int>(sectionPersistData.drinksIds); } }

	/// <summary>
	/// Duplicates are allowed; the same drink may appear several times.
	/// </summary>
	public void AddDrink(int drinkId) {
		sectionPersistData.drinksIds.Add(drinkId);
	}

	/// <summary>
	/// Takes a list index, not a drink id; an out-of-range index throws.
	/// </summary>
	public void RemoveDrink(int drinkIndex) {
		sectionPersistData.drinksIds.RemoveAt(drinkIndex);
	}

	public void RemoveAllDrinks() {
		sectionPersistData.drinksIds.Clear();
	}

	/// <summary>
	/// Vrati true pokud je davka prazdna.
	/// </summary>
	/// <returns></returns>
	public bool IsEmpty() {
		if (sectionPersistData.drinksIds.Count == 0)
			return true;
		return false;
	}
}
