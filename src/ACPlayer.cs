using UnityEngine;

/// <summary>
/// Typed view over persisted profile strings; unknown strings fall back to a default with a warning
/// instead of throwing.
/// </summary>
public class ACPlayer {
	/// <summary>
	/// Jednotky vahy.
	/// </summary>
	public enum WeightUnitsType {
		Kilogram
	}

	/// <summary>
	/// Pohlavi.
	/// </summary>
	public enum SexType {
		Male,
		Female
	}

	/// <summary>
	/// Data, se kterymi se v teto tride pracuje.
	/// </summary>
	private ACPlayerData_v1_0 playerPersistData;

	/// <summary>
	/// Konstruktor.
	/// </summary>
	/// <param name="playerPersistData"></param>
	public ACPlayer(ACPlayerData_v1_0 playerPersistData) {
		this.playerPersistData = playerPersistData;
	}

	/// <summary>
	/// Only kilograms exist, so the stored weight is returned unchanged either way; any other unit
	/// only logs a warning.
	/// </summary>
	public float WeightKg {
		set { playerPersistData.weight = value; }
		get {
			if (WeightUnit == WeightUnitsType.Kilogram)
				return playerPersistData.weight;
			Debug.LogWarning("Jednotky vahy nejsou podporovany.");
			return playerPersistData.weight;
		}
	}
	/// <summary>
	/// retezec, roverface na <code>WeightUnitsType</code>.
	/// </summary>
	private WeightUnitsType WeightUnit { get { return ConvertToWeightUnitsType(playerPersistData.weightUnit); } }
	/// <summary>
	/// Pohlavi.
	/// </summary>
	public SexType Sex { set { playerPersistData.sex = ConvertToSexString(value); } get { return ConvertToSexType(playerPersistData.sex); } }

	/// <summary>
	/// Prevede retezec (jednotky vahy) na hodnotu vyctu <code>WeightUnitsType</code>.
	/// </summary>
	private WeightUnitsType ConvertToWeightUnitsType(string weightUnit) {
		// Comparison is case-sensitive; "Kilogram" would log a warning and still map to Kilogram.
		if (weightUnit == "kilogram")
			return WeightUnitsType.Kilogram;
		Debug.LogWarning("Retezec \"" + weightUnit + "\" nelze prevest na hodnotu vyctu.");
		return WeightUnitsType.Kilogram;
	}

	/// <summary>
	/// Prevede retezec (pohlavi) na hodnotu vyctu <code>SexType</code>.
	/// </summary>
	private SexType ConvertToSexType(string sex) {
		// Unrecognized or null strings fall back to Male, so a corrupted profile silently reads as
		// male.
		if (sex == "male")
			return SexType.Male;
		if (sex == "female")
			return SexType.Female;
		Debug.LogWarning("Retezec \"" + sex + "\" nelze prevest na hodnotu vyctu.");
		return SexType.Male;
	}

	/// <summary>
	/// Prevede hodnotu vyctu <code>SexType</code> na retezec (pohlavi).
	/// </summary>
	private string ConvertToSexString(SexType sex) {
		// The returned strings must match the ones ConvertToSexType accepts, or a value would not
		// survive a round trip.
		if (sex == SexType.Male)
			return "male";
		if (sex == SexType.Female)
			return "female";
		Debug.LogWarning("Hodnota vyctu nelze prevest na retezec.");
		return "male";
	}
}
