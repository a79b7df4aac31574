/// <summary>
/// Holds the language setting, which Initialize sets to "fr".
/// </summary>
public class ACSettingsData_v1_0
{
    public string language;

    public void Initialize()
    {
        this.language = "fr";
    }
}
