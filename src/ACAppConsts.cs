/// <summary>
/// Holds the Resources path of the drinks XML as a constant.
/// </summary>
public class ACAppConsts
{
	public const string drinksXmlPath = "Others/Drinks";

    public ACAppConsts()
    {
    }
}
