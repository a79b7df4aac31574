/*
 * Reads a major and a minor version number from an XML text asset in Unity's Resources when
 * constructed, and exposes them and a "major.minor" string. The constructor loads the asset,
 * parses it with external resolution turned off, and scans the elements for Major and Minor tags.
 * A missing asset raises SEConfigFileNotFoundException, and any parse failure is wrapped in
 * SEParsingConfigFileException.
 */
using UnityEngine;
using System;
using System.Xml;

public class SEAppVersion : SEAppComponent {
	
	public static string CONFIG_FILE = "Config/AppVersion";
	
	private int major;
	private int minor;
	
	public SEAppVersion() {
		LoadConfigurationFromConfigFile();		
	}
	
	public string Version { get { return major + "." + minor; } }
	public int Major { get { return major; } }
	public int Minor { get { return minor; } }
	
	private void LoadConfigurationFromConfigFile() {
		TextAsset textAsset = Resources.Load(CONFIG_FILE) as TextAsset;
		if (textAsset != null) {
			XmlDocument xmlConfigFile = new XmlDocument();
			xmlConfigFile.XmlResolver = null;
			xmlConfigFile.LoadXml(textAsset.text);
			InitConfigurationFromXml(xmlConfigFile);
		} else {
			throw new SEConfigFileNotFoundException(CONFIG_FILE, typeof(SEAppVersion));
		}
	}
	
	private void InitConfigurationFromXml(XmlDocument xmlConfigFile) {
		try {
			XmlElement root = xmlConfigFile.DocumentElement;
			XmlNodeList elements = root.SelectNodes("//*");
			
			foreach (XmlNode elem in elements) {
				XmlElement itemElem = elem as XmlElement;
				if (itemElem.Name == "Major") {
					major = int.Parse(itemElem.InnerText);
				} else if (itemElem.Name == "Minor") {
					minor = int.Parse(itemElem.InnerText);
				}
			}			
		} catch (Exception e) {
			throw new SEParsingConfigFileException(CONFIG_FILE, typeof(SEAppVersion), e);
		}
	}
}
