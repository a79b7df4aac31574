/*
 * A scene where the player picks a weight from the scroll component. Confirming saves the weight,
 * marks player settings complete and opens the Bar scene.
 */
using UnityEngine;
using System;

public class ACWeightSelectScene : ACScene
{
	public tk2dSprite bg;
	public SEButton barBt;
	public ACWeightScrollComp weightScrollComp;

	public override void OnStart ()
	{
		barBt.Clicked += BarBtClicked;

		// The list is built when the scene starts, so a selected item already exists before the
		// button can be clicked.
		weightScrollComp.Initialize ();
	}

	private void BarBtClicked(object sender, System.EventArgs e)
	{
		ACApplication.AppData.Player.WeightKg = weightScrollComp.GetSelectedWeight ();
		// Once this flag is set, the preloader chooses its second group of scenes.
		if (!ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted)
		{
			ACApplication.AppData.ApplicationData.IsPlayerSettingsCompleted = true;
		}
		ACApplication.AppSceneDirector.LoadScene ("Bar");
	}

	public override Bounds GetBackgroundWorldBounds()
	{
		Bounds bounds = bg.GetUntrimmedBounds ();
		Vector3 boundsCenterWorld = bg.transform.TransformPoint (bounds.center);
		return new Bounds (boundsCenterWorld, bounds.size);
	}
}
