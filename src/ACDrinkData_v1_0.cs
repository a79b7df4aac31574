/// <summary>
/// Ties a drink id to its alcohol volume and glass size; Initialize stores the references it is
/// given.
/// </summary>
public class ACDrinkData_v1_0
{
    public int id;
    public ACAlcoholVolumeData_v1_0 alcoholVolume;
    public ACGlassSizeData_v1_0 glassSize;

    public void Initialize(int id, ACAlcoholVolumeData_v1_0 alcoholVolume, ACGlassSizeData_v1_0 glassSize)
    {
        this.id = id;
        this.alcoholVolume = alcoholVolume;
        this.glassSize = glassSize;
    }
}
