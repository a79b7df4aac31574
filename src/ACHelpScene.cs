/*
 * Help screen that returns to the "Bar" scene when its close button is clicked, and reports its
 * background sprite's untrimmed bounds in world space.
 */
using System;
using UnityEngine;

public class ACHelpScene : ACScene
{
	public tk2dSprite BackgroundSprite;
	public SEButton CloseButton;

	public override void OnStart() {
    CloseButton.Clicked += new EventHandler(CloseButtonClicked);
	}

	/// <summary>
	/// The sprite's local bounds centre is moved into world space; the size is returned as it is.
	/// </summary>
	public override Bounds GetBackgroundWorldBounds() {
	  Bounds bounds = BackgroundSprite.GetUntrimmedBounds();
	  Vector3 worldCenter = BackgroundSprite.transform.TransformPoint(bounds.center);
	  return new Bounds(worldCenter, bounds.size);
	}
	
  private void CloseButtonClicked(object sender, EventArgs e) {
    ACApplication.AppSceneDirector.LoadScene("Bar");
  }
}
