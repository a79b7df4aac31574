/*
 * Loads flat settings from an XML text asset at construction: each element's name becomes a key
 * and its inner text the value. Parse failures are reported as SEParsingConfigFileException, and a
 * missing asset as SEConfigFileNotFoundException.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class SEConfig : SEAppComponent {
	
	public static string CONFIG_FILE = "Config/Config";
	
	private Dictionary<string, string> config;
	
	public SEConfig() {
		LoadConfigurationFromConfigFile();
	}
		
	/// <summary>
	/// Unknown and null keys both fall into the catch and return string.Empty, so an empty value
	/// and a missing key look the same to callers.
	/// </summary>
	public string GetConfig(string key) {
		try {
			return config[key];
		} catch(Exception) {
			return string.Empty;
		}
	}
	
	private void LoadConfigurationFromConfigFile() {
		TextAsset textAsset = Resources.Load(CONFIG_FILE) as TextAsset;
		if (textAsset != null) {
			XmlDocument xmlConfigFile = new XmlDocument();
			xmlConfigFile.XmlResolver = null;
			xmlConfigFile.LoadXml(textAsset.text);
			InitConfigurationFromXml(xmlConfigFile);
		} else {
			throw new SEConfigFileNotFoundException(CONFIG_FILE, typeof(SEConfig));
		}
	}
	
	private void InitConfigurationFromXml(XmlDocument xmlConfigFile) {
		try {
			XmlElement root = xmlConfigFile.DocumentElement;
			config = new Dictionary<string, string>();
			XmlNodeList elements = root.SelectNodes("//*");
			
			foreach (XmlNode elem in elements) {
				XmlElement itemElem = elem as XmlElement;					
				// The root element is included, so its name maps to the joined text of all its
				// descendants. A name that appears twice makes Add throw, which surfaces as a
				// parsing error.
				config.Add(itemElem.Name, itemElem.InnerText);
			}			
		} catch (Exception e) {
			throw new SEParsingConfigFileException(CONFIG_FILE, typeof(SEConfig), e);
		}
	}
}
