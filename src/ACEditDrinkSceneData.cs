/// <summary>
/// Holds the id of the drink being edited, starting at 1.
/// </summary>
public class ACEditDrinkSceneData {
	private int editedDrinkId;

	public ACEditDrinkSceneData() {
		editedDrinkId = 1;
	}

	public int EditedDrinkId {
		set { editedDrinkId = value; }
		get { return editedDrinkId; }
	}
}
