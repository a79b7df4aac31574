/// <summary>
/// Two values, male and female, for picking a sex.
/// </summary>
public enum ACSex {

	Male,
	
	Female
	
}
