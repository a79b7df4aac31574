/*
 * Displays the edited drink's bar sprite and localized name, found through the drink id in shared
 * app data. A missing name key is shown in square brackets.
 */
using UnityEngine;

public class ACEditedDrinkComp : MonoBehaviour
{
	public CCText nameLabel;
	public tk2dSprite drinkImage;
    
    public void Initialize()
    {   
        int editedDrinkId = ACApplication.AppData.EditDrinkSceneData.EditedDrinkId;
		ACDrink drink = ACApplication.AppData.Drinks.GetDrink(editedDrinkId);
		
		drinkImage.spriteId = drinkImage.GetSpriteIdByName(drink.BarCompSpriteName);

		SELocalizedItem nameLocItem = SEApplication.GetAppComponent<SETextLocalization>().GetLocalizedItem(drink.NameTextKey);
		if (nameLocItem != null)
		{
			nameLabel.Text = nameLocItem.Text;
		}
		else
		{
			nameLabel.Text = "[" + drink.NameTextKey + "]";
		}
    }
}
