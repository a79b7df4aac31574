using UnityEngine;

/// <summary>
/// Komponenta pro nastaveni velikosti storky (velikosti sklenice).
/// </summary>
public class ACGlassSizeComp : ACDrinkPropertyComp
{
	// statickej text jednotky
	public CCText unitLabel;

	/// <summary>
    /// Funkce pro inicializaci komponenty pro nastaveni velikosti sklenice.
    /// </summary>
	public void Initialize()
	{
		// The edited drink id must exist in the drink list, because the returned drink is used
		// without a null check.
		int drinkId = ACApplication.AppData.EditDrinkSceneData.EditedDrinkId;
		ACGlassSize glassSize = ACApplication.AppData.Drinks.GetDrink(drinkId).GlassSize;

		ACDrinkPropertyValues drinkPropertyValues = new ACDrinkPropertyValues(
			glassSize.ValueAct, glassSize.ValueDef, glassSize.ValueInc, glassSize.ValueMin, glassSize.ValueMax
			);

		// Inicializace konkretni komponenty
		base.Initialize(drinkPropertyValues);

		// nastav prislusnou popiskuu
		InitializeUnitLabel(glassSize.Unit);
	}

	/// <summary>
    /// Nstav spravne popisek pro jednotky velikosti sklenice.
    /// </summary>
	private void InitializeUnitLabel(ACGlassSize.UnitsType unit)
	{
		string localizedLabelStr;
		
		// Every unit, including unknown ones, falls back to the same localization key.
		switch (unit)
		{
			case ACGlassSize.UnitsType.Litre:
				localizedLabelStr = "EditDrink.GlassSizeComp.UnitLabel.Litre";
				break;
			
			default:
				Debug.LogWarning("Hodnota vyctu nelze prevest na retezec.");
				localizedLabelStr = "EditDrink.GlassSizeComp.UnitLabel.Litre";
				break;
		}
		
		// zjisti lokalizovanou hodnotu
		SELocalizedItem localizedItem = SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem(localizedLabelStr);

		// zda ji slo nacist
		if (localizedItem != null)
			unitLabel.Text = localizedItem.Text;
		// v opacnem pripade zobraz chybovou fallback hodnotu
		else
			unitLabel.Text = "[" + localizedLabelStr + "]";
	}

	/// <summary>
	/// Vrati aktualne nastavenou velikost sklenice.
	/// </summary>
	public float GetSelectedGlassSize()
	{
		return GetSelectedValue();
	}

	/// <summary>
	/// Nastavi komponentu do stavu, kdy jsou zobrazeny vychozi hodnoty vybrane vlastnosti napoje.
	/// </summary>
	public void SetDefaultGlassSize()
	{
		SetDefaultValue();
	}
}
