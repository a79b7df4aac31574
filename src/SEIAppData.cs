/// <summary>
/// Data, ve kterých je aplikace uložená.
/// </summary>
public interface SEIAppData {
	/// <summary>
	/// Holds the versioned wrapper that the stored app data is read from.
	/// </summary>
	void SetDataWrapper(SEIAppDataWrapper dataWrapper);
	SEIAppDataWrapper GetDataWrapper();
}
