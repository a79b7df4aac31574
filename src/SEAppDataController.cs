using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Holds the app data: the class named by the config key AppDataClass, handed the wrapper stored in
/// PlayerPrefs (mapped up to the newest version), or null when nothing is stored yet.
/// </summary>
public class SEAppDataController : SEAppComponent {
	
	public static string APP_DATA_CLASS_KEY = "AppDataClass";
	private const string WRAPPER_TYPE_PREF = "SEAppDataWrapperType";
	private const string WRAPPER_DATA_PREF = "SEAppDataWrapper";
	
	private SEIAppData appData;
	
	public SEAppDataController() {
		SEConfig config = SEApplication.GetAppComponent<SEConfig>();
		if (config == null) throw new SEAppComponentRequiredException(typeof(SEConfig), typeof(SEAppDataController));
		Type appDataType = Type.GetType(config.GetConfig(APP_DATA_CLASS_KEY), true);
		appData = Activator.CreateInstance(appDataType) as SEIAppData;
		appData.SetDataWrapper(LoadDataWrapper());
	}
	
	public SEIAppData AppData { get { return appData; } }
	
	public void Save() {
		SEIAppDataWrapper dataWrapper = appData.GetDataWrapper();
		StringWriter writer = new StringWriter();
		new XmlSerializer(dataWrapper.GetType()).Serialize(writer, dataWrapper);
		PlayerPrefs.SetString(WRAPPER_TYPE_PREF, dataWrapper.GetType().FullName);
		PlayerPrefs.SetString(WRAPPER_DATA_PREF, writer.ToString());
		PlayerPrefs.Save();
	}
	
	private SEIAppDataWrapper LoadDataWrapper() {
		if (!PlayerPrefs.HasKey(WRAPPER_DATA_PREF)) {
			Debug.Log("No stored app data, starting fresh.");
			return null;
		}
		Type wrapperType = Type.GetType(PlayerPrefs.GetString(WRAPPER_TYPE_PREF), true);
		StringReader reader = new StringReader(PlayerPrefs.GetString(WRAPPER_DATA_PREF));
		SEIAppDataWrapper dataWrapper = new XmlSerializer(wrapperType).Deserialize(reader) as SEIAppDataWrapper;
		// Starsi verze se mapuji postupne az na nejnovejsi.
		SEIAppDataWrapper nextVersion = dataWrapper.MapToNextVersion();
		while (nextVersion != null) {
			dataWrapper = nextVersion;
			nextVersion = dataWrapper.MapToNextVersion();
		}
		Debug.Log("App data restored from stored " + wrapperType.Name + ".");
		return dataWrapper;
	}
}
