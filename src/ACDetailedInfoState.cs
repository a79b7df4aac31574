/// <summary>
/// Lists three states for detailed info: opened, closed or interactive.
/// </summary>
public enum ACDetailedInfoState {

	Opened,
	
	Closed,
	
	Interactive
	
}
