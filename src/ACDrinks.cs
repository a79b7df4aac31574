using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Trida pro praci s daty nápoju.
/// </summary>
public class ACDrinks {
	/// <summary>
	/// Data, se kterymi se v teto tride pracuje.
	/// </summary>
	private ACDrinksData_v1_0 drinksPersistData;
	/// <summary>
	/// Keyed by drink id; duplicate ids in the XML make Add throw.
	/// </summary>
	private Dictionary<int, ACDrink> drinks;

	/// <summary>
	/// Konstruktor.
	/// </summary>
	/// <param name="drinksPersistData"></param>
	public ACDrinks(ACDrinksData_v1_0 drinksPersistData) {
		this.drinksPersistData = drinksPersistData;
		drinks = new Dictionary<int, ACDrink>();
		// Path is relative to a Resources folder and given without an extension.
		string filePath = ACAppConsts.drinksXmlPath;
		TextAsset drinksTextAsset = Resources.Load(filePath) as TextAsset;
		if (drinksTextAsset != null) {
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(drinksTextAsset.text);
			XmlNodeList drinksNodes = doc.SelectNodes("/drinks/drink");
			// Setup must run before the lookup loop so that each XML drink has a matching
			// persisted record.
			this.drinksPersistData.Setup(drinksNodes);
			foreach (XmlNode drinkNode in drinksNodes) {
				int id = int.Parse(drinkNode["id"].InnerText);
				// If no record matches, drinkData is null and ACDrink's constructor throws when it
				// reads the alcoholVolume field.
				ACDrinkData_v1_0 drinkData = this.drinksPersistData.drinks.Find(obj => obj.id == id);
				ACDrink drink = new ACDrink(drinkData, drinkNode);
				drinks.Add(drink.Id, drink);
			}
		} else {
			// When the file is missing, the dictionary stays empty and any later GetDrink throws.
			Debug.LogWarning("Nepodarilo se nacist XML soubor s napoji. Cesta, na ktere byl soubor hledan: " + filePath + ".");
		}
	}

	/// <summary>
	/// Vrati napoj zadaneho id.
	/// </summary>
	/// <param name="drinkId"></param>
	/// <returns></returns>
	public ACDrink GetDrink(int drinkId) {
		// An unknown id throws KeyNotFoundException.
		return drinks[drinkId];
	}

	/// <summary>
	/// Vrati pole vsech napoju.
	/// </summary>
	/// <returns></returns>
	public ACDrink[] GetDrinks() {
		// Order follows Dictionary enumeration, which is not guaranteed to match the XML order.
		ACDrink[] vals = new ACDrink[drinks.Count];
		drinks.Values.CopyTo(vals, 0);
		return vals;
	}
}
