using System.Xml;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Combines the persisted current value with bounds read from the drinks XML; only ValueAct is
/// persisted.
/// </summary>
public class ACAlcoholVolume {
	/// <summary>
	/// Jednotky objemu alkoholu.
	/// </summary>
	public enum UnitsType {
		Percent
	}

	/// <summary>
	/// Data, se kterymi se v teto tride pracuje.
	/// </summary>
	private ACAlcoholVolumeData_v1_0 alcoholVolumePersistData;
	private float valueDef;
	private float valueInc;
	private float valueMin;
	private float valueMax;

	/// <summary>
	/// Konstruktor.
	/// </summary>
	/// <param name="alcoholVolumePersistData"></param>
	public ACAlcoholVolume(ACAlcoholVolumeData_v1_0 alcoholVolumePersistData, XmlNode alcoholVolumeNode) {
		this.alcoholVolumePersistData = alcoholVolumePersistData;
		valueDef = float.Parse(alcoholVolumeNode["valueDef"].InnerText, CultureInfo.InvariantCulture);
		valueInc = float.Parse(alcoholVolumeNode["valueInc"].InnerText, CultureInfo.InvariantCulture);
		valueMin = float.Parse(alcoholVolumeNode["valueMin"].InnerText, CultureInfo.InvariantCulture);
		valueMax = float.Parse(alcoholVolumeNode["valueMax"].InnerText, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Jednotky objemu alkoholu.
	/// </summary>
	public UnitsType Unit { get { return ConvertToAlcoholVolumeUnitsType(alcoholVolumePersistData.unit); } }
	/// <summary>
	/// Aktualni hodnota.
	/// </summary>
	public float ValueAct { set { alcoholVolumePersistData.valueAct = value; } get { return alcoholVolumePersistData.valueAct; } }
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
	/// Prevede retezec (jednotky objemu alkoholu) na hodnotu vyctu <code>UnitsType</code>.
	/// </summary>
	private UnitsType ConvertToAlcoholVolumeUnitsType(string unit) {
		// Unknown units fall back to Percent, so ValueAct is always treated as a percentage.
		if (unit == "percent")
			return UnitsType.Percent;
		Debug.LogWarning("Retezec \"" + unit + "\" nelze prevest na hodnotu vyctu.");
		return UnitsType.Percent;
	}
}
