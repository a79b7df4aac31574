/// <summary>
/// Objekt pro prepravu parametru dane vlastnosti napoje.
/// </summary>
public class ACDrinkPropertyValues 
{
	// konstruktor
	public ACDrinkPropertyValues(float valueAct, float valueDef, float valueInc, float valueMin, float valueMax)
	{
		// No ordering between min, max and increment is checked. A zero or negative increment
		// makes the scroll build loop endless.
		ValueAct = valueAct;
		ValueDef = valueDef;
		ValueInc = valueInc;
		ValueMin = valueMin;
		ValueMax = valueMax;
	}

	/// <summary>
	/// Aktualni hodnota.
	/// </summary>
	public float ValueAct { get; private set; }
	
	/// <summary>
	/// Vychozi hodnota.
	/// </summary>
	public float ValueDef { get; private set; }
	
	/// <summary>
	/// Inkrement hodnota.
	/// </summary>
	public float ValueInc { get; private set; }
	
	/// <summary>
	/// Minimalni hodnota.
	/// </summary>
	public float ValueMin { get; private set; }
	
	/// <summary>
	/// Maximalni hodnota.
	/// </summary>
	public float ValueMax { get; private set; }
}
