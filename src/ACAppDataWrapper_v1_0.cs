/// <summary>
/// Bundles the six sections of version 1.0 app data: settings and player profile through drinks,
/// receipt and bar layout. Initialize creates every section and runs that section's own Initialize,
/// so a freshly initialized wrapper holds default values in all of them.
/// </summary>
public class ACAppDataWrapper_v1_0 : SEIAppDataWrapper
{
    public ACSettingsData_v1_0 settings;
    public ACPlayerData_v1_0 player;
    public ACApplicationData_v1_0 application;
    public ACDrinksData_v1_0 drinks;
    public ACReceiptData_v1_0 receipt;
    public ACBarSceneData_v1_0 barData;

    public void Initialize()
    {
        this.settings = new ACSettingsData_v1_0();
        this.settings.Initialize();
        this.player = new ACPlayerData_v1_0();
        this.player.Initialize();
        this.application = new ACApplicationData_v1_0();
        this.application.Initialize();
        this.drinks = new ACDrinksData_v1_0();
        this.drinks.Initialize();
        this.receipt = new ACReceiptData_v1_0();
        this.receipt.Initialize();
        this.barData = new ACBarSceneData_v1_0();
        this.barData.Initialize();
    }

    public SEIAppDataWrapper MapToNextVersion()
    {
        return null;
    }
}
