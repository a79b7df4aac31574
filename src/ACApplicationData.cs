/// <summary>
/// Wraps the persisted application record and exposes its player-settings-completed flag for
/// reading and writing.
/// </summary>
public class ACApplicationData {
	private ACApplicationData_v1_0 applicationPersistData;

	public ACApplicationData(ACApplicationData_v1_0 applicationPersistData) {
		this.applicationPersistData = applicationPersistData;
	}

	public bool IsPlayerSettingsCompleted {
		set { applicationPersistData.isPlayerSettingsCompleted = value; }
		get { return applicationPersistData.isPlayerSettingsCompleted; } }
}
