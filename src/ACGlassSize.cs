using System.Xml;
using System.Globalization;
using UnityEngine;

public class ACGlassSize {
	/// <summary>
	/// Jednotky velikosti sklenice.
	/// </summary>
	public enum UnitsType {
		Litre
	}

	/// <summary>
	/// Data, se kterymi se v teto tride pracuje.
	/// </summary>
	private ACGlassSizeData_v1_0 glassSizePersistData;
	private float valueDef;
	private float valueInc;
	private float valueMin;
	private float valueMax;

	/// <summary>
	/// Konstruktor.
	/// </summary>
	/// <param name="glassSizePersistData"></param>
	public ACGlassSize(ACGlassSizeData_v1_0 glassSizePersistData, XmlNode glassSizeNode) {
		this.glassSizePersistData = glassSizePersistData;
		valueDef = float.Parse(glassSizeNode["valueDef"].InnerText, CultureInfo.InvariantCulture);
		valueInc = float.Parse(glassSizeNode["valueInc"].InnerText, CultureInfo.InvariantCulture);
		valueMin = float.Parse(glassSizeNode["valueMin"].InnerText, CultureInfo.InvariantCulture);
		valueMax = float.Parse(glassSizeNode["valueMax"].InnerText, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Jednotky velikosti sklenice.
	/// </summary>
	public UnitsType Unit { get { return ConvertToGlassSizeUnitsType(glassSizePersistData.unit); } }
	/// <summary>
	/// Aktualni hodnota.
	/// </summary>
	public float ValueAct { set { glassSizePersistData.valueAct = value; } get { return glassSizePersistData.valueAct; } }
	/// <summary>
	/// Defaultni hodnota.
	/// </summary>
	public float ValueDef { get { return valueDef; } }
	/// <summary>
	/// Hodnota, o kterou lze hodnotu aktualni inkrementovat nebo dekrementovat.
	/// </summary>
	public float ValueInc { get { return valueInc; } }
	/// <summary>
	/// Minimalni hodnota.
	/// </summary>
	public float ValueMin { get { return valueMin; } }
	/// <summary>
	/// Maximalni hodnota.
	/// </summary>
	public float ValueMax { get { return valueMax; } }

	/// <summary>
	/// Prevede retezec (jednotky velikosti sklenice) na hodnotu vyctu <code>UnitsType</code>.
	/// </summary>
	private UnitsType ConvertToGlassSizeUnitsType(string unit) {
		if (unit == "litre")
			return UnitsType.Litre;
		Debug.LogWarning("Retezec \"" + unit + "\" nelze prevest na hodnotu vyctu.");
		return UnitsType.Litre;
	}
}
