using System;
using UnityEngine;

/// <summary>
/// Main bar screen. A restart confirmed in the dialog is applied only in OnDestroy, after the scene
/// is left.
/// </summary>
public class ACBarScene : ACScene {
	public ACNoDrinksDialog noDrinkDialogPrefab;
	public ACRestartDialog restartDialogPrefab;
	public tk2dSprite bg;
	public SEButton restartBt;
	public SEButton calculateBt;
	public ACBarComp barComp;
	public ACReceiptComp receiptComp;
	public SEButton LogoButton;
	public SEButton MascotButton;
	public SEButton HelpButton;

	private bool restartBtClicked;

	/// <summary>
	/// Events are subscribed before each Initialize, so anything either raises during setup is
	/// handled.
	/// </summary>
	public override void OnStart() {
		restartBt.Clicked += RestartBtClicked;
		calculateBt.Clicked += CalculateBtClicked;

		LogoButton.Clicked += LogoButtonClicked;
		MascotButton.Clicked += MascotButtonClicked;
		HelpButton.Clicked += HelpButtonClicked;

		barComp.Initialize();
		barComp.DrinkPulledOut += HandleBarCompDrinkPulledOut;
		barComp.DrinkClicked += HandleBarCompDrinkClicked;
		
		receiptComp.Initialize();

		restartBtClicked = false;
	}

	public override void OnEnter() {
		// With no saved receipt scroll position, the section for the current time is shown.
		if (!ACApplication.AppData.BarSceneData.IsReceiptCompContentPosValid) {
			receiptComp.SelectCurrentTimeSection();
		}
	}

	public override void OnDestroy() {
		// The reset waits until the scene is destroyed, so the scene switch is not affected by the
		// data being cleared.
		if (restartBtClicked) {
			ACApplication.AppData.Receipt.RemoveAllDrinks();
			ACApplication.AppData.BarSceneData.IsBarCompContentPosValid = false;
			ACApplication.AppData.BarSceneData.IsReceiptCompContentPosValid = false;
		}
	}

	public override Bounds GetBackgroundWorldBounds() {
		// The local bounds center is moved to world space; the size is not scaled, so the sprite
		// transform is assumed to be unscaled.
		Bounds bounds = bg.GetUntrimmedBounds();
		Vector3 boundsCenterWorld = bg.transform.TransformPoint(bounds.center);
		return new Bounds(boundsCenterWorld, bounds.size);
	}

	private void ReplaceScene(string sceneName) {
		ACApplication.AppSceneDirector.LoadScene(sceneName);
	}

	/// <summary>
	/// Zmackne se tlacitko restart.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void RestartBtClicked(object sender, EventArgs e) {
		// A new dialog is created on every click.
		ACRestartDialog restartDialog = Instantiate(restartDialogPrefab);
		restartDialog.Initialize();
		restartDialog.OkBtClicked += HandleRestartDialogOkBtClicked;
		restartDialog.Show(this);
	}

	/// <summary>
	/// Handles the restart dialog ok bt clicked.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">E.</param>
	private void HandleRestartDialogOkBtClicked(object sender, EventArgs e) {
		// The flag must be set before the scene is replaced, because OnDestroy reads it.
		restartBtClicked = true;
		ReplaceScene("LanguageSelect");
	}

	/// <summary>
	/// Zmackne se tlacitko calculate.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void CalculateBtClicked(object sender, EventArgs e) {
		// Empty receipts show a dialog instead of opening the calculation.
		if (!ACApplication.AppData.Receipt.IsEmpty()) {
			ReplaceScene("Graph");
		}
		else {
			ACNoDrinksDialog noDrinkDialog = Instantiate(noDrinkDialogPrefab);
			noDrinkDialog.Initialize();
			noDrinkDialog.Show(this);
		}
	}

	/// <summary>
	/// Handles the logo button clicked.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">E.</param>
	private void LogoButtonClicked(object sender, EventArgs e) {
		ReplaceScene("Info");
	}

	/// <summary>
	/// Handles the mascot button clicked.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">E.</param>
	private void MascotButtonClicked(object sender, EventArgs e) {
		ReplaceScene("Info");
	}

	/// <summary>
	/// Handles the help button clicked.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">E.</param>
	private void HelpButtonClicked(object sender, EventArgs e) {
		ReplaceScene("Help");
	}

	/// <summary>
	/// Zobrazi nápoj v pragrafu, ketery se prestal stiskat a vytahoval se.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="eventArgs"></param>
	private void HandleBarCompDrinkPulledOut(object sender, ACBarCompDrink.PulledOutEventArgs eventArgs) {
		// The prefab is inactive, so the copy has to be activated.
		ACBarCompPulledOutDrink pulledOutDrink = Instantiate(barComp.pulledOutDrinkPrefab);
		pulledOutDrink.gameObject.SetActive(true);
		pulledOutDrink.Initialize(eventArgs.DrinkId, eventArgs.FingerId);
		pulledOutDrink.transform.parent = transform;
		// Z is set to the section collider depth so the dragged drink can meet the receipt
		// sections.
		pulledOutDrink.transform.position = new Vector3(
			eventArgs.TouchPos.x, eventArgs.TouchPos.y, receiptComp.GetSectionColliderCenterZ());
	}

	private void HandleBarCompDrinkClicked(object sender, ACBarCompDrink.ClickedEventArgs eventArgs) {
		// The id is stored before the switch so the edit scene can read it.
		ACApplication.AppData.EditDrinkSceneData.EditedDrinkId = eventArgs.DrinkId;
		ReplaceScene("EditDrink");
	}
}
