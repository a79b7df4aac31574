/// <summary>
/// Plain data for a drink's glass size: a unit name and a value.
/// </summary>
public class ACGlassSizeData_v1_0
{
    public string unit;
    public float valueAct;

    public void Initialize(string unit, float valueAct)
    {
        this.unit = unit;
        this.valueAct = valueAct;
    }
}
