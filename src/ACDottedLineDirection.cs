/// <summary>
/// Names the four directions a dotted line can run: right, left, up, down.
/// </summary>
public enum ACDottedLineDirection {

	Right,

	Left,
	
	Up,
	
	Down

}
