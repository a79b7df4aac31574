/*
 * Keeps the list of drink records and rebuilds it from the drinks XML. Setup first parses each XML
 * drink node into a record. Then, for each XML entry, it keeps the stored record with the same id
 * if one exists, so stored values carry over, and otherwise uses the freshly parsed one. The
 * result replaces the old list, so its order follows the XML and stored drinks whose id is gone
 * are dropped.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

public class ACDrinksData_v1_0
{
    public List<ACDrinkData_v1_0> drinks;
    
    public void Initialize()
    {
        this.drinks = new List<ACDrinkData_v1_0>();
    }

    public void Setup(XmlNodeList drinksNodes)
    {
        List<ACDrinkData_v1_0> drinksXML = new List<ACDrinkData_v1_0>();

        // vytvorime drinky, ktere jsou obsazeny v xml souboru
        foreach (XmlNode drinkNode in drinksNodes)
        {
            ACDrinkData_v1_0 drink = InitDrink(drinkNode);
            drinksXML.Add(drink);
        }

        // vytvorime pomocny seznam, kde v parovani s uz existujicimi drinky zachovame obsah do ID
        List<ACDrinkData_v1_0> drinks = new List<ACDrinkData_v1_0>();

        foreach (ACDrinkData_v1_0 xmlDrink in drinksXML)
        {
            // Only the first stored match is used; if the XML lists an id twice, both entries take
            // that same match.
            List<ACDrinkData_v1_0> drinksWithId = this.drinks.FindAll(obj => obj.id == xmlDrink.id);

            ACDrinkData_v1_0 currentDrink;

            if (drinksWithId.Count == 0)
            {
                currentDrink = xmlDrink;
            }
            else
            {
                currentDrink = drinksWithId[0];
            }

            drinks.Add(currentDrink);
        }

        // průnikem získáme list s množinou prvků, ktere chceme zachovat
        this.drinks = drinks;
    }

    private ACAlcoholVolumeData_v1_0 InitAlcoholVolume(XmlNode alcoholVolumeNode)
    {
        string unit = alcoholVolumeNode["unit"].InnerText;
        // The invariant culture makes "0.5" parse the same on devices whose locale uses a decimal
        // comma. The XML's default value becomes the record's actual value.
        float valueDef = float.Parse(alcoholVolumeNode["valueDef"].InnerText, CultureInfo.InvariantCulture);

        ACAlcoholVolumeData_v1_0 alcoholVolume = new ACAlcoholVolumeData_v1_0();
        alcoholVolume.Initialize(unit, valueDef);

        return alcoholVolume;
    }

    private ACGlassSizeData_v1_0 InitGlassSize(XmlNode glassSizeNode)
    {
        string unit = glassSizeNode["unit"].InnerText;
        float valueDef = float.Parse(glassSizeNode["valueDef"].InnerText, CultureInfo.InvariantCulture);

        ACGlassSizeData_v1_0 glassSize = new ACGlassSizeData_v1_0();
        glassSize.Initialize(unit, valueDef);

        return glassSize;
    }

    private ACDrinkData_v1_0 InitDrink(XmlNode drinkNode)
    {
        // A missing child node or a malformed number throws here, which aborts the whole Setup.
        int id = int.Parse(drinkNode["id"].InnerText);
        ACAlcoholVolumeData_v1_0 alcoholVolume = this.InitAlcoholVolume(drinkNode["alcoholVolume"]);
        ACGlassSizeData_v1_0 glassSize = this.InitGlassSize(drinkNode["glassSize"]);
        
        ACDrinkData_v1_0 drink = new ACDrinkData_v1_0();
        drink.Initialize(id, alcoholVolume, glassSize);

        return drink;
    }
}
