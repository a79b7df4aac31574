/// <summary>
/// Orientace, slouzi k rozkazovani jinym komponentam, zda to hodit na vodorovno nebo nasvisle.
/// </summary>
public enum SEOrientation {
	/// <summary>
	/// Horizontal is 0 and Vertical 1; reordering changes stored numbers.
	/// </summary>
	Horizontal,
	Vertical
}
