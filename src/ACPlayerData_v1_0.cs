/// <summary>
/// Player profile holding weight, weight unit and sex; Initialize sets 60, kilogram and male from
/// the constants here.
/// </summary>
public class ACPlayerData_v1_0
{
    public float weight;
    public string weightUnit;
    public string sex;

    public const string kilogram = "kilogram";

    public const string male = "male";
    public const string female = "female";

    public void Initialize()
    {
        this.weight = 60;
        this.weightUnit = kilogram;
        this.sex = male;
    }
}
