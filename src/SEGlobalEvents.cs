/*
 * Shared event hub component. SELocale's ApplicationLocale setter calls OnLocaleChanged, which
 * raises LocaleChanged with the new and the previous locale.
 */
using UnityEngine;
using System;

public class SEGlobalEvents : SEAppComponent {
	
	public SEGlobalEvents() {}
	
	public event EventHandler<SELocaleChangedArgs> LocaleChanged;
	
	public void OnLocaleChanged(object sender, string locale, string oldLocale) {
		EventHandler<SELocaleChangedArgs> handler = LocaleChanged;
		if (handler != null) handler(sender, new SELocaleChangedArgs(locale, oldLocale));
	}
}
