/*
 * A scene with one confirm button that loads the sex selection scene, and that reports its
 * background sprite's bounds in world space.
 */
using UnityEngine;
using System;

public class ACResultsWarningScene : ACScene
{
	public tk2dSprite bg;
	public SEButton confirmBt;

	public override void OnStart ()
	{
		confirmBt.Clicked += ConfirmBtClicked;
	}

	private void ConfirmBtClicked(object sender, System.EventArgs e)
	{
		ACApplication.AppSceneDirector.LoadScene ("SexSelect");
	}

	public override Bounds GetBackgroundWorldBounds()
	{
		Bounds bounds = bg.GetUntrimmedBounds ();
		// Only the center is transformed to world space, so the returned size stays in the
		// sprite's local units and ignores any scaling.
		Vector3 boundsCenterWorld = bg.transform.TransformPoint (bounds.center);
		return new Bounds (boundsCenterWorld, bounds.size);
	}
}
