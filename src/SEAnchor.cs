/// <summary>
/// Anchor urcuje body na Boundu.
/// </summary>
public enum SEAnchor{

	/// <summary>
	/// Numbered row by row from top-left, so the row is value / 3 and the column value % 3.
	/// </summary>
	UpperLeft = 0,
	
	UpperCenter = 1,
	
	UpperRight = 2,
	
	MiddleLeft = 3,
	
	MiddleCenter = 4,
	
	MiddleRight = 5,
	
	LowerLeft = 6,
	
	LowerCenter = 7,
	
	LowerRight = 8
}
