/*
 * Slides the new scene in from beside the old one, while moving the old scene away by the same
 * distance. It uses iTween over Time seconds with the chosen easing. Start saves both positions,
 * moves the old scene in front of or behind the new one in z, and places the new scene just past
 * the old background's edge. It then tweens both scenes, each reporting to a temporary callback
 * object, and completion fires only after both have reported. If either scene is null, completion
 * fires at once.
 */
using UnityEngine;
using System.Collections;

public class SEScenesAnimShift : SEScenesAnim {
	
	public enum ShiftDirectionType { Left, Right, Up, Down }
	
	/// <summary>
	/// Created on each Start and destroyed once completion has been raised; its callback component
	/// receives both tween completions.
	/// </summary>
	private GameObject scenesAnimsCallbackTarget;
	private SEScene newScene;
	private SEScene oldScene;
	private Vector3	newSceneOrigPos;
	private Vector3 oldSceneOrigPos;
	/// <summary>
	/// Each flag is set as its tween ends, and both must be true before completion fires.
	/// </summary>
	private bool newSceneAnimEnded;
	private bool oldSceneAnimEnded;	
	private float timeS;
	private ShiftDirectionType shiftDirection;
	private iTween.EaseType ease;
	private bool isNewSceneInFront;
	
	public SEScenesAnimShift() {
		timeS = .5f;
		shiftDirection = ShiftDirectionType.Left;
		ease = iTween.EaseType.linear;
		isNewSceneInFront = true;
	}
	
	public float Time { get { return timeS; } set { timeS = value; }}
	public ShiftDirectionType ShiftDirection { get { return shiftDirection; } set { shiftDirection = value; }}
	public iTween.EaseType Ease { get { return ease; } set { ease = value; }}
	public bool IsNewSceneInFront { get { return isNewSceneInFront; } set { isNewSceneInFront = value; }}
	
	private GameObject InitScenesAnimsCallbackTarget() {
		GameObject go = new GameObject("scenesAnimsCallbackTarget");
		SEITweenCallbackTarget cb = go.AddComponent<SEITweenCallbackTarget>();
		cb.OnCompleteWithParamsHandler += new SEITweenCallbackTarget.OnCompleteWithParamsDelegate(SceneAnimEnded);
		return go;
	}
	
	/// <summary>
	/// The tween passes back the scene it moved, which selects the flag. If one scene is both new
	/// and old, a single report sets both flags.
	/// </summary>
	private void SceneAnimEnded(object sceneObj) {
		SEScene scene = sceneObj as SEScene;
		if (scene == newScene) newSceneAnimEnded = true;
		if (scene == oldScene) oldSceneAnimEnded = true;
		if (newSceneAnimEnded && oldSceneAnimEnded) OnAnimCompleted();
	}
	
	protected override void OnAnimCompleted() {
		base.OnAnimCompleted();
		// The callback object is destroyed after the subscribers have run.
		GameObject.Destroy(scenesAnimsCallbackTarget);
	}
	
	/// <summary>
	/// For Left, with both backgrounds spanning x 0..10, the offset is 10 - 0 = 10, so the new
	/// scene starts one width to the right and slides left into place. Right starts it on the left
	/// side, and Up and Down work the same way along y; z is unchanged.
	/// </summary>
	private Vector3 GetNewSceneStartPos(SEScene newScene, SEScene oldScene) {
		Bounds newSceneBounds = newScene.GetBackgroundWorldBounds();
		Bounds oldSceneBounds = oldScene.GetBackgroundWorldBounds();
		Vector3 offset = Vector3.zero;
		if (shiftDirection == ShiftDirectionType.Right) {
			offset.x = oldSceneBounds.min.x - newSceneBounds.max.x;
		} else if (shiftDirection == ShiftDirectionType.Left) {
			offset.x = oldSceneBounds.max.x - newSceneBounds.min.x;
		} else if (shiftDirection == ShiftDirectionType.Up) {	
			offset.y = oldSceneBounds.min.y - newSceneBounds.max.y;
		} else if (shiftDirection == ShiftDirectionType.Down) {
			offset.y = oldSceneBounds.max.y - newSceneBounds.min.y;
		}				
		return new Vector3(newScene.transform.position.x + offset.x, newScene.transform.position.y + offset.y, newScene.transform.position.z);
	}
	
	private Vector3 ShiftNewScene() {
		// The tween target is the scene's current position, captured before the scene is moved to
		// its start point.
		Hashtable hash = new Hashtable();
        hash.Add("position", newScene.transform.position);
        hash.Add("time", timeS);
        hash.Add("easetype", ease);
        hash.Add("oncompletetarget", scenesAnimsCallbackTarget);
        hash.Add("oncomplete", "OnCompleteWithParams");
        hash.Add("oncompleteparams", newScene);
		
		Vector3 newStartPos = GetNewSceneStartPos(newScene, oldScene);
		// The offset is the travel distance, current minus start, with z left at 0 so the old
		// scene moves only in x and y. In the Left example it is -10 in x.
		Vector3 offset = new Vector3(newScene.transform.position.x - newStartPos.x, newScene.transform.position.y - newStartPos.y);
		newScene.transform.position = newStartPos;
		iTween.MoveTo(newScene.gameObject, hash);
		
		// Vector musi byt castejne nazpat protoze je nutne plynule odjet vsemi objekty ve scene, ne jen od pozadi scenu
		return offset;
	}
	
	private void ShiftOldScene(Vector3 distance) {
		// The old scene travels by the same offset, so the gap between the scenes holds while they
		// slide; from x 0 it ends at -10 in the example.
		Vector3 newOldPos = new Vector3(oldScene.transform.position.x + distance.x, oldScene.transform.position.y + distance.y, oldScene.transform.position.z);
		Hashtable hash = new Hashtable();
        hash.Add("position", newOldPos);
        hash.Add("time", timeS);
        hash.Add("easetype", ease);
        hash.Add("oncompletetarget", scenesAnimsCallbackTarget);
        hash.Add("oncomplete", "OnCompleteWithParams");
        hash.Add("oncompleteparams", oldScene);
		iTween.MoveTo(oldScene.gameObject, hash);
	}
	
	/// <summary>
	/// Moves the old scene's root in z so its whole depth span lies past the new scene's span, with
	/// a one-unit gap. It goes above the new scene's span when IsNewSceneInFront is set and below
	/// it otherwise. Example: new span 0..5, old root at 3 with span 1..4. Above gives 5 + 1 + (3 -
	/// 1) = 8, so the old span becomes 6..9. Below gives 0 - 1 - (4 - 3) = -2, so the old span
	/// becomes -4..-1.
	/// </summary>
	private void SetScenesZOrder() {
		float newZPos;
		if (IsNewSceneInFront) {
			newZPos = newScene.GetSceneZWorldRange().Max + 1 + (oldScene.transform.position.z - oldScene.GetSceneZWorldRange().Min);
		} else {
			newZPos = newScene.GetSceneZWorldRange().Min - 1 - (oldScene.GetSceneZWorldRange().Max - oldScene.transform.position.z);
		}
		oldScene.transform.position = new Vector3(oldScene.transform.position.x, oldScene.transform.position.y, newZPos);
	}
	
	public override void Start(SEScene newScene, SEScene oldScene) {
		scenesAnimsCallbackTarget = InitScenesAnimsCallbackTarget();
		this.newScene = newScene;
		this.oldScene = oldScene;
		newSceneAnimEnded = false;
		oldSceneAnimEnded = false;
		
		if (this.newScene != null && this.oldScene != null) {
			// Positions are saved before the z change and the shifts, so Revert restores depth as
			// well as x and y.
			newSceneOrigPos = newScene.transform.position;
			oldSceneOrigPos = oldScene.transform.position;
			SetScenesZOrder();
			Vector3 offset = ShiftNewScene();
			ShiftOldScene(offset);
		} else {
			// Both flags are set so that a stray report cannot fire completion again.
			// OnAnimCompleted also destroys the callback object just created.
			newSceneAnimEnded = true;
			oldSceneAnimEnded = true;
			OnAnimCompleted();
		}		
	}
		
	/// <summary>
	/// Assigns the positions saved by the last Start that had both scenes.
	/// </summary>
	public override void Revert() {
		if (newScene != null) newScene.transform.position = newSceneOrigPos;
		if (oldScene != null) oldScene.transform.position = oldSceneOrigPos;
	}
}
