/// <summary>
/// Interface pro wrapper dat, který zajištuje mapování mezi verzemi appdat.
/// </summary>
public interface SEIAppDataWrapper {
	/// <summary>
	/// Namapuje appdata na následující verzi.
	/// </summary>
	/// <returns>The next version.</returns>
	SEIAppDataWrapper MapToNextVersion();
}
