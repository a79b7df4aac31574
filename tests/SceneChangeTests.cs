/*
 * Checks scene replacement at two levels: a bare director driving scenes that record their
 * lifecycle calls, and the running app sliding from the language choice to the warning screen and
 * later to weight selection.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Scene changes: the director's order of calls, and the slide that moves both scenes.
/// </summary>
public class SceneChangeTests : AppTest
{
	private class RecordingScene : ACScene
	{
		/// <summary>
		/// Static, so it outlives each test; the director test clears it before use.
		/// </summary>
		public static readonly List<string> Log = new List<string>();

		/// <summary>
		/// Fixed 640 by 960 bounds centred at (320, 480), the size of a full-screen background.
		/// </summary>
		public override Bounds GetBackgroundWorldBounds() { return new Bounds(new Vector3(320f, 480f, 0f), new Vector3(640f, 960f, 0f)); }
		public override void OnStart() { Log.Add(name + " start"); }
		public override void OnEnter() { Log.Add(name + " enter"); }
		public override void OnExit() { Log.Add(name + " exit"); }
		public override void OnDestroy() { Log.Add(name + " destroy"); }
	}

	private static RecordingScene NewScene(string name)
	{
		return new GameObject(name).AddComponent<RecordingScene>();
	}

	[Fact]
	public void DirectorStartsAndEntersTheNewSceneThenExitsAndDestroysTheOldOneWhenTheAnimationEnds()
	{
		RecordingScene.Log.Clear();
		GameObject stage = new GameObject("stage");
		SEScenesDirector director = new SEScenesDirector(stage);
		// The event's sender is the scene that has just come in, as "A ended" and then "B ended"
		// show.
		director.ReplaceSceneEnded += (sender, e) => RecordingScene.Log.Add(((SEScene)sender).name + " ended");
		RecordingScene first = NewScene("A");
		director.ReplaceScene(first, new SEScenesAnimNone());
		// With no animation, the new scene is parented under the stage at once.
		Assert.Same(stage.transform, first.transform.parent);

		RecordingScene second = NewScene("B");
		SEScenesAnimShift shift = new SEScenesAnimShift();
		shift.Time = 0.5f;
		director.ReplaceScene(second, shift);
		Frames(20);
		// Twenty frames fall inside the 0.5 s slide: the new scene has started and entered, but
		// the old one has not yet exited.
		Assert.Equal(new List<string> { "A start", "A enter", "A ended", "B start", "B enter" }, RecordingScene.Log);
		Frames(20);

		Assert.Equal(new List<string> { "A start", "A enter", "A ended", "B start", "B enter", "A exit", "B ended", "A destroy" }, RecordingScene.Log);
		// Unity's overloaded == reports a destroyed object as null.
		Assert.True(first == null);
		Assert.Equal(Vector3.zero, second.transform.position);
	}

	[Fact]
	public void SlideMovesBothScenesByTheSameDistanceKeepsTheirDepthsApartAndEndsWithTheOldOneGone()
	{
		StartApp();
		ACLanguageSelectScene oldScene = Scene<ACLanguageSelectScene>();
		Tap(ScreenPos(oldScene.enChBt));
		ACResultsWarningScene newScene = Scene<ACResultsWarningScene>();

		Frames(25);
		float newX = newScene.transform.position.x;
		Assert.InRange(newX, 1f, 639f);
		// Mid-slide, the new scene is still exactly one screen width, 640 units, to the right of
		// the old one.
		Assert.Equal(640f, newX - oldScene.transform.position.x, 2);
		Assert.True(oldScene.GetSceneZWorldRange().Min > newScene.GetSceneZWorldRange().Max);
		Frames(25);
		// The old scene outlasts 50 frames but is gone by 60.
		Assert.True(oldScene != null);
		Frames(10);
		Assert.True(oldScene == null);
		Assert.Equal(Vector3.zero, newScene.transform.position);

		Press(newScene.confirmBt);
		ACSexSelectScene sexSelect = Scene<ACSexSelectScene>();
		Tap(ScreenPos(sexSelect.maleBt));
		Frames(25);
		// Here the incoming scene lies at greater z than the outgoing one, the opposite of the
		// first slide.
		Assert.True(Scene<ACWeightSelectScene>().GetSceneZWorldRange().Min > sexSelect.GetSceneZWorldRange().Max);
	}
}
