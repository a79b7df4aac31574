/*
 * A scene that stores the player's chosen sex and then moves on to weight selection; it reports
 * its background sprite's bounds in world space.
 */
using UnityEngine;
using System;

public class ACSexSelectScene : ACScene
{
	public tk2dSprite bg;
	public SEButton femaleBt;
	public SEButton maleBt;

	public override void OnStart ()
	{
		femaleBt.Clicked += FemaleBtClicked;
		maleBt.Clicked += MaleBtClicked;
	}

	private void FemaleBtClicked(object sender, System.EventArgs e)
	{
		// Both handlers set the sex before loading the next scene, so the weight scene is entered
		// with the choice already stored.
		ACApplication.AppData.Player.Sex = ACPlayer.SexType.Female;
		ACApplication.AppSceneDirector.LoadScene ("WeightSelect");
	}

	private void MaleBtClicked(object sender, System.EventArgs e)
	{
		ACApplication.AppData.Player.Sex = ACPlayer.SexType.Male;
		ACApplication.AppSceneDirector.LoadScene ("WeightSelect");
	}

	public override Bounds GetBackgroundWorldBounds()
	{
		Bounds bounds = bg.GetUntrimmedBounds ();
		// Only the center is moved to world space, and the size is kept as the sprite reports it.
		Vector3 boundsCenterWorld = bg.transform.TransformPoint (bounds.center);
		return new Bounds (boundsCenterWorld, bounds.size);
	}
}
