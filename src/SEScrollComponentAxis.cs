/// <summary>
/// Axis on which a scroll component tween moves the content.
/// </summary>
public enum SEScrollComponentAxis {
	HorizontalAxis,
	VerticalAxis
}
