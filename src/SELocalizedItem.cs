/*
 * Wraps one localized entry's raw field map. At construction it copies the Text and Size fields
 * into typed properties, and every field stays reachable through the indexer.
 */
using System.Collections.Generic;
using System.Globalization;

public class SELocalizedItem {
	
	private string key;
	private string text;
	private float size;
	private Dictionary<string, string> data;
	
	public SELocalizedItem(string key, Dictionary<string, string> data) {
		this.key = key;
		this.data = data;
		InitData();
	}
	
	/// <summary>
	/// Reads the raw map directly, so an absent field throws KeyNotFoundException.
	/// </summary>
	public string this[string key] { get { return data[key]; }}

	public string Key { get { return key; }}
	public string Text { get { return text; }}
	public float Size { get { return size; }}
	
	private void InitData() {
		foreach(KeyValuePair<string, string> kv in data) {
			switch (kv.Key) {
				case "Text": text = kv.Value; break;
				// Parsed with the invariant culture, so "1.5" reads as 1.5 on any device; a bad
				// number throws out of the constructor.
				case "Size": size = float.Parse(kv.Value, CultureInfo.InvariantCulture); break;
			}
		}
	}
}
