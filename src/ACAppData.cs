/*
 * Holds the persisted data root and builds one wrapper object per section of it, exposed through
 * read-only properties. SetDataWrapper must run before any property is read, since until then
 * every property returns null. GetDataWrapper hands back the same root the wrappers were built
 * over.
 */
using UnityEngine;

public class ACAppData : SEIAppData {
	private ACAppDataWrapper_v1_0 persistDataRoot;
	private ACSettings settings;
	private ACPlayer player;
	private ACApplicationData applicationData;
	private ACDrinks drinks;
	private ACReceipt receipt;
	private ACEditDrinkSceneData editDrinkSceneData;
	private ACBarSceneData barSceneData;

	public void SetDataWrapper(SEIAppDataWrapper dataWrapper) {
		// The as cast yields null both for a null argument and for a wrapper of another type;
		// either way a new root is created and Initialize is called on it before its sections are
		// read below.
		persistDataRoot = dataWrapper as ACAppDataWrapper_v1_0;
		if (persistDataRoot == null) {
			persistDataRoot = new ACAppDataWrapper_v1_0();
			persistDataRoot.Initialize();
		}
		settings = new ACSettings(persistDataRoot.settings);
		player = new ACPlayer(persistDataRoot.player);
		applicationData = new ACApplicationData(persistDataRoot.application);
		drinks = new ACDrinks(persistDataRoot.drinks);
		receipt = new ACReceipt(persistDataRoot.receipt);
		// This object is not built from the root, so the edited drink id goes back to its starting
		// value on every SetDataWrapper call.
		editDrinkSceneData = new ACEditDrinkSceneData();
		barSceneData = new ACBarSceneData(persistDataRoot.barData);
	}

	/// <summary>
	/// Returns null if SetDataWrapper has not been called yet.
	/// </summary>
	public SEIAppDataWrapper GetDataWrapper() {
		return persistDataRoot;
	}

	public ACSettings Settings { get { return settings; } }
	public ACPlayer Player { get { return player; } }
	public ACApplicationData ApplicationData { get { return applicationData; } }
	public ACDrinks Drinks { get { return drinks; } }
	public ACReceipt Receipt { get { return receipt; } }
	public ACEditDrinkSceneData EditDrinkSceneData { get { return editDrinkSceneData; } }
	public ACBarSceneData BarSceneData { get { return barSceneData; } }
}
