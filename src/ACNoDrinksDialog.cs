/*
 * Modal notice that disables its scene while shown, then re-enables the scene and destroys itself
 * when OK is clicked. Initialize must run first, or the OK button cannot close it.
 */
using UnityEngine;
using System.Collections;

public class ACNoDrinksDialog : MonoBehaviour
{
	public tk2dSprite bg;
	public SEButton okBt;

	private SEScene scene;
	
	private const float showAnimDurationS = 1.1f;
	private const iTween.EaseType showAnimEase = iTween.EaseType.easeOutElastic;

	public void Initialize()
	{
		okBt.Clicked += HandleOkBtClicked;	
	}

	public void Show(SEScene scene)
	{
		this.scene = scene;
		this.scene.SceneEnabled = false;
	
		// Z is set one unit below the scene's minimum Z.
		transform.position = new Vector3(transform.position.x, transform.position.y, scene.GetSceneZWorldRange().Min - 1f);
		
		Bounds bgWorldBounds = scene.GetBackgroundWorldBounds();
		Bounds dialogBounds = bg.GetUntrimmedBounds();
		dialogBounds.center = transform.TransformPoint(dialogBounds.center);
		// The offset lifts the dialog's bottom to the background's top. For example, a background
		// top of 5 and a dialog bottom of -2 give +7. MoveFrom then animates from that raised
		// point back to the current position.
		Vector3 targetPosition = new Vector3(transform.position.x, transform.position.y + (bgWorldBounds.max.y - dialogBounds.min.y), transform.position.z); 
		
		Hashtable showTweenArgs = new Hashtable();
		showTweenArgs.Add("position", targetPosition);
		showTweenArgs.Add("time", showAnimDurationS);
		showTweenArgs.Add("easetype", showAnimEase);
		
		iTween.MoveFrom(this.gameObject, showTweenArgs);
	}
	
	private void HandleOkBtClicked(object sender, System.EventArgs e)
	{
		scene.SceneEnabled = true;
		Destroy(this.gameObject);		
	}
}
