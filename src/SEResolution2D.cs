/*
 * Picks a resolution value from the screen height, using height thresholds read from an XML text
 * asset at construction. Each Resolution element supplies a border attribute and a value. They are
 * kept sorted by border, so the lookup can stop at the first border that is not below the height.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class SEResolution2D : SEAppComponent {
	
	public static string CONFIG_FILE = "Config/Resolution2D";
	private int defaultResolution;
	private SortedDictionary<int, int> resolutions;
	
	public SEResolution2D() {
		LoadConfigurationFromConfigFile();
	}
	
	public int DefaultResolution { get { return defaultResolution; } }
	
	/// <summary>
	/// With borders 0→1, 480→2 and 960→4, height 700 passes 0 and 480 and stops at 960, giving 2.
	/// Height exactly 480 gives 1, because the comparison is strict. A height not above the lowest
	/// border gives 0, not DefaultResolution.
	/// </summary>
	public int GetResolutionForHeight(int height) {
		int res = 0;
		foreach(KeyValuePair<int,int> kv in resolutions) {
			if (height > kv.Key)
				res = kv.Value;
			else
				break; // ukonceni cyklu
		}
		return res;
	}
	
	public int GetCurrentResolution() {
		return GetResolutionForHeight(Screen.height);
	}
	
	private void LoadConfigurationFromConfigFile() {
		TextAsset textAsset = Resources.Load(CONFIG_FILE) as TextAsset;
		if (textAsset != null) {
			XmlDocument xmlConfigFile = new XmlDocument();
			xmlConfigFile.XmlResolver = null;
			xmlConfigFile.LoadXml(textAsset.text);
			InitConfigurationFromXml(xmlConfigFile);
		} else {
			throw new SEConfigFileNotFoundException(CONFIG_FILE, typeof(SEResolution2D));
		}
	}
	
	private void InitConfigurationFromXml(XmlDocument xmlConfigFile) {
		try {
			XmlElement root = xmlConfigFile.DocumentElement;
			defaultResolution = int.Parse(root.SelectSingleNode("//@default").Value);
			
			XmlNodeList elements = root.SelectNodes("//Resolution");
			resolutions = new SortedDictionary<int, int>();
			
			foreach (XmlNode elem in elements) {
				XmlElement itemElem = elem as XmlElement;
				int border = int.Parse(itemElem.GetAttribute("border"));
				int value = int.Parse(itemElem.InnerText);
				// A repeated border makes Add throw, which is reported as a parsing error.
				resolutions.Add(border, value);
			}			
		} catch (Exception e) {
			throw new SEParsingConfigFileException(CONFIG_FILE, typeof(SEResolution2D), e);
		}
	}
}
