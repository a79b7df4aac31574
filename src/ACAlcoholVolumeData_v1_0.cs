/// <summary>
/// Plain data for a drink's alcohol volume: a unit name and a value.
/// </summary>
public class ACAlcoholVolumeData_v1_0
{
    public string unit;
    public float valueAct;

    public void Initialize(string unit, float valueAct)
    {
        this.unit = unit;
        this.valueAct = valueAct;
    }
}
