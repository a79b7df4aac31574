/*
 * Sets up the alcohol-volume picker from the drink being edited and labels its unit. Initialize
 * reads the edited drink id from shared app data and passes that drink's actual, default, step,
 * minimum and maximum values to the base picker. It then fills the unit label, and the two public
 * getters forward to the base selection.
 */
using UnityEngine;

public class ACAlcoholVolumeComp : ACDrinkPropertyComp
{
    public CCText unitLabel;
    
    public void Initialize()
    {
        int editedDrinkId = ACApplication.AppData.EditDrinkSceneData.EditedDrinkId;
        ACAlcoholVolume alcoholVolume = ACApplication.AppData.Drinks.GetDrink(editedDrinkId).AlcoholVolume;
        
        ACDrinkPropertyValues values = new ACDrinkPropertyValues(
        	alcoholVolume.ValueAct,
        	alcoholVolume.ValueDef,
        	alcoholVolume.ValueInc,
        	alcoholVolume.ValueMin,
        	alcoholVolume.ValueMax
        );
        Initialize(values);
        InitializeUnitLabel(alcoholVolume.Unit);
    }
    
    private void InitializeUnitLabel(ACAlcoholVolume.UnitsType unit)
    {
    	string locKey;
    	switch (unit)
    	{
    	// Percent is the only mapped unit. Any other value logs a warning and falls back to the
    	// percent key.
    	case ACAlcoholVolume.UnitsType.Percent:
    		locKey = "EditDrink.AlcoholVolumeComp.UnitLabel.Percent";
    		break;
    	default: 
    		Debug.LogWarning("Hodnota vyctu nelze prevest na retezec.");
    		locKey = "EditDrink.AlcoholVolumeComp.UnitLabel.Percent";
    		break;
    	}
    	
        SELocalizedItem locItem = SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem(locKey);
    	// A missing localization shows the key in square brackets.
    	if (locItem != null)
		{
			unitLabel.Text = locItem.Text;
		}
		else
		{
			unitLabel.Text = "[" + locKey + "]";
		}
    }

	public float GetSelectedAlcoholVolume()
	{
		return GetSelectedValue();
	}
	
	public void SetDefaultAlcoholVolume()
	{
		SetDefaultValue();
	}
}
