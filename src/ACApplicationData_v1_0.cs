/// <summary>
/// Records whether the player's settings are completed; Initialize sets this to false.
/// </summary>
public class ACApplicationData_v1_0
{
    public bool isPlayerSettingsCompleted;

    public void Initialize()
    {
        this.isPlayerSettingsCompleted = false;
    }
}
