using System.Xml;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A drink merges its persisted state with static presentation data from the XML node.
/// </summary>
public class ACDrink {
	/// <summary>
	/// Data, se kterymi se v teto tride pracuje.
	/// </summary>
	private ACDrinkData_v1_0 drinkPersistData;
	private string nameTextKey;
	private string spriteNameBase;
	private Vector2 barCompLabelCenterPos;
	private float barCompDrinkWidth;
	private float receiptCompDrinkWidth;
	private ACAlcoholVolume alcoholVolume;
	private ACGlassSize glassSize;

	/// <summary>
	/// Konstruktor.
	/// </summary>
	/// <param name="drinkPersistData"></param>
	public ACDrink(ACDrinkData_v1_0 drinkPersistData, XmlNode drinkNode) {
		this.drinkPersistData = drinkPersistData;
		nameTextKey = drinkNode["nameTextKey"].InnerText;
		spriteNameBase = drinkNode["spriteNameBase"].InnerText;
		barCompLabelCenterPos = new Vector2(
			float.Parse(drinkNode["barCompLabelCenterPos"]["x"].InnerText, CultureInfo.InvariantCulture),
			float.Parse(drinkNode["barCompLabelCenterPos"]["y"].InnerText, CultureInfo.InvariantCulture));
		barCompDrinkWidth = float.Parse(drinkNode["barCompDrinkWidth"].InnerText, CultureInfo.InvariantCulture);
		receiptCompDrinkWidth = float.Parse(drinkNode["receiptCompDrinkWidth"].InnerText, CultureInfo.InvariantCulture);
		// The XML node and the persisted record must describe the same drink id; both parts are
		// read from the one pair.
		alcoholVolume = new ACAlcoholVolume(drinkPersistData.alcoholVolume, drinkNode["alcoholVolume"]);
		glassSize = new ACGlassSize(drinkPersistData.glassSize, drinkNode["glassSize"]);
	}

	/// <summary>
	/// Id napoje.
	/// </summary>
	public int Id { get { return drinkPersistData.id; } }
	public string NameTextKey { get { return nameTextKey; } }
	/// <summary>
	/// Sprite names are built by suffixing the base name, so the atlas must contain both variants.
	/// </summary>
	public string BarCompSpriteName { get { return spriteNameBase + "BarComp"; } }
	public Vector2 BarCompLabelCenterPos { get { return barCompLabelCenterPos; } }
	public float BarCompDrinkWidth { get { return barCompDrinkWidth; } }
	public string ReceiptCompSpriteName { get { return spriteNameBase + "ReceiptComp"; } }
	public float ReceiptCompDrinkWidth { get { return receiptCompDrinkWidth; } }
	/// <summary>
	/// Objem alkoholu v nápoji.
	/// </summary>
	public ACAlcoholVolume AlcoholVolume { get { return alcoholVolume; } }
	/// <summary>
	/// Velikost sklenice.
	/// </summary>
	public ACGlassSize GlassSize { get { return glassSize; } }
	/// <summary>
	/// Vrati hmotnost ethanolu v (g) obsazenou v aktualni davce napoje.
	/// Predpoklada se hustota ethanolu \f$ \rho = 0.8\; g.ml^{-1} \f$.
	/// </summary>
	/// <returns></returns>
	public float GetEthanolWeight() {
		// Grams of ethanol = ml * percent/100 * 0.8 g/ml. Example: 0.5 l at 4 % gives 500 * 4 *
		// 0.8 / 100 = 16 g.
		float alcoholVolume = AlcoholVolume.ValueAct;

		float volume = GetVolumeMilliliters();
		return volume * alcoholVolume * 0.8f / 100;
	}

	/// <summary>
	/// Vrati objem napoje v ml v aktualni davce napoje.
	/// </summary>
	/// <returns></returns>
	private float GetVolumeMilliliters() {
		float glassSize = GlassSize.ValueAct;
		ACGlassSize.UnitsType glassSizeUnit = GlassSize.Unit;
		// Litre is the only unit, so the value is always multiplied by 1000 to get millilitres.
		switch (glassSizeUnit) {
			case ACGlassSize.UnitsType.Litre:
				glassSize *= 1000;
				break;
		}
		return glassSize;
	}

	/// <summary>
	/// Vraci true pokud jsou hodnoy objemu alkoholu a velikosti sklenice defaultni.
	/// </summary>
	/// <returns></returns>
	public bool IsDefault() {
		// Exact float equality; values reached by repeated adds of ValueInc may differ slightly
		// from ValueDef and be reported as edited.
		if (AlcoholVolume.ValueAct == AlcoholVolume.ValueDef && GlassSize.ValueAct == GlassSize.ValueDef)
			return true;
		return false;
	}
}
