/*
 * Base behaviour for a scene. Subclasses supply the background bounds, and the class can block
 * touches to the whole scene and report its depth span. Disabling the scene places a box collider
 * carrying an SETouchable around the union of all child colliders, and enabling it destroys that
 * box. The shift transition uses the background bounds and the z range to place scenes.
 */
using UnityEngine;

public abstract class SEScene : MonoBehaviour {
	
	private bool sceneEnabled;
	private Collider touchDisabledCollider;
	
	protected SEScene() {}
		
	public abstract Bounds GetBackgroundWorldBounds();
			
	public virtual bool SceneEnabled { 
		get { return sceneEnabled; } 
		set { 
			sceneEnabled = value;
			if (sceneEnabled) {
				EnableTouch();
			} else {
				DisableTouch();
			}
		} 
	}
	
	private void DisableTouch() {
		// A blocker left by an earlier disable is removed, so enabling again removes every one.
		EnableTouch();
		// The union starts from the first collider rather than from this zero box, so the origin
		// is not pulled in. With no colliders, no blocker is created.
		Bounds bounds = new Bounds(Vector3.zero, Vector3.zero);
		bool initialized = false;
		Collider[] gameObjectColliders = gameObject.GetComponentsInChildren<Collider>();
		foreach (Collider coll in gameObjectColliders) {
			Bounds collbounds = coll.bounds;
			if (!initialized) {
				bounds = collbounds;
				initialized = true;
			} else {
				bounds.Encapsulate(collbounds);
			}
		}	
		if (initialized)
			touchDisabledCollider = InitTouchDisabledCollider(bounds);
	}
	
	private Collider InitTouchDisabledCollider(Bounds colliderBounds) {
		GameObject go = new GameObject("touchDisabledCollider");
		go.transform.parent = transform;
		BoxCollider coll = go.AddComponent<BoxCollider>();
		coll.center = colliderBounds.center;
		// Adding 1 to each size gives half a unit of margin on every side; for example, a 10×6×0
		// union becomes an 11×7×1 box.
		coll.size = new Vector3(colliderBounds.size.x + 1, colliderBounds.size.y + 1, colliderBounds.size.z + 1);
		go.AddComponent<SETouchable>();		
		return coll;
	}
	
	private void EnableTouch() {
		if (touchDisabledCollider != null)
			GameObject.Destroy(touchDisabledCollider.gameObject);
	}
	
	public virtual SERange GetSceneZWorldRange() {
		// Starts from the root's own z and widens to every transform's z. GetComponentsInChildren
		// includes the root itself.
		SERange range = new SERange(transform.position.z, transform.position.z);
		Transform[] gameObjectTransforms = gameObject.GetComponentsInChildren<Transform>();	
		foreach(Transform trans in gameObjectTransforms) {
			if (trans.position.z < range.Min) range.Min = trans.position.z;
			if (trans.position.z > range.Max) range.Max = trans.position.z;
		}		
		return range;
	}
	
	public virtual void OnStart() {}
	public virtual void OnEnter() {}	
	public virtual void OnExit() {}
	public virtual void OnDestroy() {}
}
