using UnityEngine;
using System.Globalization;

/// <summary>
/// Item do variabilni scroll komponenty.
/// </summary>
public class ACDrinkPropertyCompItem : SEColliderListItem 
{
	// commponenta zabastnajici informace o item.
	public CCText label = null;
	
	// hodnota vlastnosti
	private float propertyValue;

	// pocet desetinnych mist, na ktery bude zaokrouhlena hodnota
	private int numberDecimalDigits;

	/// <summary>
	/// Inicializace Form Item.
	/// </summary>
	public void Initialize(float propertyValue, int numberDecimalDigits)
	{
		// Must be set before PropertyValue, because its setter formats with this digit count.
		this.numberDecimalDigits = numberDecimalDigits;
		PropertyValue = propertyValue;
	}

	public float PropertyValue
	{
		get { return propertyValue; }
		set
		{
			propertyValue = value;
			// The fr-CH culture fixes the decimal separator, whatever the device culture is. The
			// formatted string also becomes the GameObject name.
			string valueStr = propertyValue.ToString("F" + numberDecimalDigits, CultureInfo.CreateSpecificCulture("fr-CH"));
			label.Text = valueStr;
			name = valueStr;
		}
	}
}
