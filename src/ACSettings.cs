/// <summary>
/// Wraps the persisted settings record and reads and writes its language string directly.
/// </summary>
public class ACSettings {
	private ACSettingsData_v1_0 settingPersistData;

	public ACSettings(ACSettingsData_v1_0 settingPersistData) {
		this.settingPersistData = settingPersistData;
	}

	public string Language {
		set { settingPersistData.language = value; }
		get { return settingPersistData.language; }
	}
}
