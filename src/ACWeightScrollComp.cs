/*
 * Builds a horizontal scroll list with one item per whole weight from minWeight to maxWeight and
 * preselects the player's current weight. Each item is cloned from one of two hidden template
 * items.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class ACWeightScrollComp : MonoBehaviour 
{
	public SEScrollComponent weightScrollComp;
	public ACWeightScrollCompItem twoDigitsItem;
	public ACWeightScrollCompItem threeDigitsItem;

	public int minWeight;
	public int maxWeight;

	private SEHorizontalSelectiveScrollList scrollList;

	public void Initialize()
	{
		scrollList = weightScrollComp.ScrollContent as SEHorizontalSelectiveScrollList;
		// The templates stay hidden so that only the clones show in the list.
		twoDigitsItem.gameObject.SetActive (false);
		threeDigitsItem.gameObject.SetActive (false);

		float currentPlayerWeight = ACApplication.AppData.Player.WeightKg;
		List<SEListItem> listItems = new List<SEListItem> ();
		SEListItem selectedItem = null;
		// Both ends are included, so for example minWeight 40 and maxWeight 150 give 111 items.
		for (int weight = minWeight; weight <= maxWeight; weight ++) 
		{
			ACWeightScrollCompItem weightItem = InitWeightScrollItem (weight);
			listItems.Add (weightItem);
			// This is an exact float match, so a stored weight of 72.5 matches no item and the
			// first item is selected instead.
			if (weightItem.Weight == currentPlayerWeight) 
			{
				selectedItem = weightItem;
			}
		}
		scrollList.AddListItems (listItems);

		// If maxWeight is below minWeight, the list is empty and this index throws.
		if (selectedItem == null) { selectedItem = listItems [0]; }
		scrollList.SetSelectedListItem (selectedItem, 0f);
	}

	private ACWeightScrollCompItem InitWeightScrollItem(float weight)
	{
		ACWeightScrollCompItem weightItem;
		// The template changes at 100: a weight of 99 uses the two-digit item and 100 uses the
		// three-digit item.
		if (weight < 100) 
		{
			weightItem = Instantiate (twoDigitsItem);
		} 
		else 
		{
			weightItem = Instantiate (threeDigitsItem);
		}
		weightItem.gameObject.SetActive (true);
		weightItem.Weight = weight;
		return weightItem;
	}

	public float GetSelectedWeight()
	{
		ACWeightScrollCompItem item = scrollList.GetSelectedListItem() as ACWeightScrollCompItem;
		return item.Weight;
	}
}

public class ACWeightScrollCompItem : SEColliderListItem
{
	public CCText weightLabel;

	private float weight;

	public float Weight
	{
		set
		{
			weight = value;
			// F0 rounds to whole numbers, and the GameObject is renamed to match its label.
			string weightString = weight.ToString("F0", CultureInfo.CreateSpecificCulture("fr-CH"));
			weightLabel.Text = weightString;
			name = weightString;
		}
		get
		{
			return weight;
		}
	}
}
