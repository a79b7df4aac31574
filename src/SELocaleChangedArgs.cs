/// <summary>
/// The new and the previous application locale.
/// </summary>
public class SELocaleChangedArgs : SEGlobalEventArgs {
	
	private string locale;
	private string oldLocale;
	
	public SELocaleChangedArgs(string locale, string oldLocale) {
		this.locale = locale;
		this.oldLocale = oldLocale;
	}
	
	public string Locale { get { return locale; } }
	public string OldLocale { get { return oldLocale; } }
}
