/*
 * Edit screen for one drink. It initializes the alcohol-volume, glass-size and drink-display
 * components from the edited drink id in shared app data and wires three buttons. Default only
 * resets the pickers. OK copies both selected values into the stored drink and then returns to the
 * Bar scene, while Cancel returns without writing anything.
 */
using UnityEngine;
using System;

public class ACEditDrinkScene : ACScene
{
	public tk2dSprite bg;
	public ACAlcoholVolumeComp alcoholVolumeComp;
	public ACGlassSizeComp glassSizeComp;
	public ACEditedDrinkComp editedDrinkComp;
	
	public SEButton defaultBt;
	public SEButton okBt;
	public SEButton cancelBt;

	public override void OnStart()
	{
		alcoholVolumeComp.Initialize();
		glassSizeComp.Initialize();
		editedDrinkComp.Initialize();
		
		defaultBt.Clicked += HandleDefaultBtClicked;
		okBt.Clicked += HandleOkBtClicked;
		cancelBt.Clicked += HandleCancelBtClicked;
	}
	
	private void HandleDefaultBtClicked(object sender, System.EventArgs e)
	{
		alcoholVolumeComp.SetDefaultAlcoholVolume();
		glassSizeComp.SetDefaultGlassSize();
	}
	
	private void HandleOkBtClicked(object sender, System.EventArgs e)
	{
		int editedDrinkId = ACApplication.AppData.EditDrinkSceneData.EditedDrinkId;
		ACDrink editedDrink = ACApplication.AppData.Drinks.GetDrink(editedDrinkId);
		editedDrink.AlcoholVolume.ValueAct = alcoholVolumeComp.GetSelectedAlcoholVolume();
		editedDrink.GlassSize.ValueAct = glassSizeComp.GetSelectedGlassSize();
		
		ACApplication.AppSceneDirector.LoadScene("Bar");
	}
	
	private void HandleCancelBtClicked(object sender, System.EventArgs e)
	{
		ACApplication.AppSceneDirector.LoadScene("Bar");
	}
	
	/// <summary>
	/// The centre is moved to world space, but the size stays as the sprite reports it, without the
	/// transform's scale.
	/// </summary>
	public override Bounds GetBackgroundWorldBounds()
	{
		Bounds bgBounds = bg.GetUntrimmedBounds();
		Vector3 bgCenter = bg.transform.TransformPoint(bgBounds.center);
		return new Bounds(bgCenter, bgBounds.size);
	}
}
