/*
 * Serves localized items for the current application locale, loading them lazily from a per-locale
 * XML text asset. Each lookup compares the last loaded locale with SELocale's ApplicationLocale
 * and reloads when they differ, so a locale change takes effect on the next request. A missing
 * SELocale, a missing asset or an unknown key is logged as a warning rather than thrown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class SETextLocalization : SEAppComponent {
			
	private string loadedLocale;
	private Dictionary<string, SELocalizedItem> localizedItems;
	
	public SETextLocalization() {
		
	}
	
	public SELocalizedItem GetLocalizedItem(string key) {
		CheckLoadedLocale();
		// The map is still null only when no locale has ever been loaded, which happens while
		// SELocale is unregistered.
		if (localizedItems == null) return null;
		try {
			return localizedItems[key];
		} catch(KeyNotFoundException) {
			Debug.LogWarning("Nelze nelezt lokalizovanou polozku pro klic '" + key +"'");
			return null;
		}
	}
	
	private void CheckLoadedLocale() {
		SELocale locale = SEApplication.GetAppComponent<SELocale>();
		if (locale == null) {
			Debug.LogWarning("Nelze nalezt aplikacni komponentu SELocale.");
			return;
		}
		if (loadedLocale != locale.ApplicationLocale) {
			LoadLocalizationForLocale(locale.ApplicationLocale);
		}
		
	}
	
	private void LoadLocalizationForLocale(string locale) {
		// The locale and an empty map are recorded before loading. A missing asset is therefore
		// not retried on every lookup; lookups simply miss until the locale changes.
		loadedLocale = locale;
		localizedItems = new Dictionary<string, SELocalizedItem>();
		// For the locale "en", the path is Locale/en/Texts/Localization inside a Resources folder.
		string localizationFile = "Locale/" + locale + "/Texts/Localization";
		TextAsset textAsset = Resources.Load(localizationFile) as TextAsset;
		if (textAsset != null) {
			XmlDocument xmlConfigFile = new XmlDocument();
			xmlConfigFile.XmlResolver = null;
			xmlConfigFile.LoadXml(textAsset.text);
			InitFromXml(xmlConfigFile);
		} else {
			Debug.LogWarning("Nelze nacist lokalizacni XML soubor " + localizationFile);
		}
	}
	
	private void InitFromXml(XmlDocument xmlFile) {
		XmlElement root = xmlFile.DocumentElement;
		XmlNodeList elements = root.SelectNodes("//Item");
		foreach (XmlNode elem in elements) {
			XmlElement itemElem = elem as XmlElement;
			CreateLocalizedItemFromXmlElement(itemElem);
		}
	}
	
	private void CreateLocalizedItemFromXmlElement(XmlElement elem) {
		// A missing key attribute gives an empty key. A repeated key makes Add throw, and because
		// this parse has no catch, that exception leaves GetLocalizedItem.
		string key = elem.GetAttribute("key");		
		Dictionary<string, string> data = new Dictionary<string, string>();
		// "*" selects only direct child elements, each becoming a field named by its tag; a
		// repeated tag throws.
		XmlNodeList itemElements = elem.SelectNodes("*");
		foreach (XmlNode itemElemNode in itemElements) {
			XmlElement itemElem = itemElemNode as XmlElement;
			data.Add(itemElem.Name, itemElem.InnerText);
		}
		SELocalizedItem item = new SELocalizedItem(key, data);
		localizedItems.Add(key, item);
	}
}
