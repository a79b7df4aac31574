using UnityEngine;
using System;

/// <summary>
/// Replaces the shown scene with a new one under the stage; the old scene is left and destroyed
/// once the transition animation completes.
/// </summary>
public class SEScenesDirector {
	
	public class ChangeSceneEndedEventArgs : EventArgs {
		public ChangeSceneEndedEventArgs() {}
	}
	
	private GameObject stage;
	private SEScene currentScene;
	
	public SEScenesDirector(GameObject stage) {
		this.stage = stage;
	}
	
	public event EventHandler<ChangeSceneEndedEventArgs> ReplaceSceneEnded;
	
	public void ReplaceScene(SEScene newScene, SEScenesAnim anim) {
		SEScene oldScene = currentScene;
		newScene.transform.parent = stage.transform;
		newScene.OnStart();
		newScene.OnEnter();
		EventHandler animCompleted = null;
		animCompleted = delegate(object sender, EventArgs e) {
			anim.AnimCompleted -= animCompleted;
			if (oldScene != null) {
				oldScene.OnExit();
				GameObject.Destroy(oldScene.gameObject);
			}
			currentScene = newScene;
			EventHandler<ChangeSceneEndedEventArgs> handler = ReplaceSceneEnded;
			if (handler != null) handler(newScene, new ChangeSceneEndedEventArgs());
		};
		anim.AnimCompleted += animCompleted;
		anim.Start(newScene, oldScene);
	}
}
