/*
 * Holds the application's current locale, plus the default locale and the supported locales read
 * from an XML text asset at construction. Setting ApplicationLocale notifies subscribers through
 * SEGlobalEvents when that component is registered. GetLocaleChain builds a fallback order for
 * lookups: the full locale, then its language part, then the default.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class SELocale : SEAppComponent {
	
	public static string CONFIG_FILE = "Config/Locale";
	private string defaultLocale;
	private string applicationLocale;
	private List<string> supportedLocales;
	
	public SELocale() {
		LoadConfigurationFromConfigFile();
	}
	
	public string DefaultLocale { get { return defaultLocale; } }
	/// <summary>
	/// Only Czech, French, English and German map to codes; any other system language falls back to
	/// the configured default.
	/// </summary>
	public string DeviceLocale { get { return GetLocaleFromUnityLanguage(Application.systemLanguage); } }
	public string ApplicationLocale {
		get { return applicationLocale; }
		set {
			// The old value is read before assignment so handlers receive both. The event is
			// raised even when the new value equals the old one.
			string oldLocale = ApplicationLocale;
			applicationLocale = value;
			SEGlobalEvents globalEvents = SEApplication.GetAppComponent<SEGlobalEvents>();
			if (globalEvents != null) globalEvents.OnLocaleChanged(this, applicationLocale, oldLocale);
		}
	}
	
	public List<string> GetLocaleChain() {
		List<string> localeChain = new List<string>();
		string applocale = ApplicationLocale;
		localeChain.Add(applocale);
		// With default "cs", the locale "en_US" gives the chain en_US, en, cs. The locale "cs"
		// gives just cs, because the default is not added twice.
		if (applocale.Contains("_")) {
			string shortlocale = applocale.Split(new char[]{'_'})[0];
			localeChain.Add(shortlocale);
		}
		if (!localeChain.Contains(DefaultLocale)) localeChain.Add(DefaultLocale);
		return localeChain;
	}
	
	public List<string> GetSupportedLocales() {
		// Returns the internal list itself, so a caller's changes alter the component's list.
		return supportedLocales;
	}
	
	private string GetLocaleFromUnityLanguage(SystemLanguage language) {
		switch(language.ToString()) {
			case "Czech": return "cs";
			case "French": return "fr";
			case "English": return "en";
			case "German": return "de";
		}
		return DefaultLocale;
	}
	
	private void LoadConfigurationFromConfigFile() {
		TextAsset textAsset = Resources.Load(CONFIG_FILE) as TextAsset;
		if (textAsset != null) {
			XmlDocument xmlConfigFile = new XmlDocument();
			xmlConfigFile.XmlResolver = null;
			xmlConfigFile.LoadXml(textAsset.text);
			InitConfigurationFromXml(xmlConfigFile);
		} else {
			throw new SEConfigFileNotFoundException(CONFIG_FILE, typeof(SELocale));
		}
	}
	
	private void InitConfigurationFromXml(XmlDocument xmlConfigFile) {
		try {
			XmlElement root = xmlConfigFile.DocumentElement;
			// "//@default" takes the first default attribute anywhere in the document. Without
			// one, SelectSingleNode gives null and reading .Value throws, which becomes
			// SEParsingConfigFileException.
			defaultLocale = root.SelectSingleNode("//@default").Value;
			applicationLocale = defaultLocale;
			
			XmlNodeList elements = root.SelectNodes("//Locale");
			supportedLocales = new List<string>();
			
			foreach (XmlNode elem in elements) {
				XmlElement itemElem = elem as XmlElement;					
				supportedLocales.Add(itemElem.InnerText);
			}			
		} catch (Exception e) {
			throw new SEParsingConfigFileException(CONFIG_FILE, typeof(SELocale), e);
		}
	}
}
