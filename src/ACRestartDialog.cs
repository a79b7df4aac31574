/*
 * Confirmation dialog shown over a disabled scene, with the same drop-in animation as the
 * no-drinks notice. OK raises OkBtClicked, then re-enables the scene and destroys the dialog.
 * Cancel does the last two steps without raising the event.
 */
using UnityEngine;
using System.Collections;

public class ACRestartDialog : MonoBehaviour
{	
	public tk2dSprite bg;
	
	public SEButton okBt;
	public SEButton cancelBt;
	
	private SEScene scene;
	private const float showAnimDurationS = 1.1f;
	private const iTween.EaseType showAnimEase = iTween.EaseType.easeOutElastic;
	
	public event System.EventHandler OkBtClicked;
	
	public void Initialize()
	{
		okBt.Clicked += HandleOkBtClicked;	
		cancelBt.Clicked += HandleCancelBtClicked;	
	}

	public void Show(SEScene scene)
	{
		this.scene = scene;
		this.scene.SceneEnabled = false;
	
		// Z goes one unit below the scene's minimum Z.
		transform.position = new Vector3(transform.position.x, transform.position.y, scene.GetSceneZWorldRange().Min - 1f);
		
		Bounds bgWorldBounds = scene.GetBackgroundWorldBounds();
		Bounds dialogBounds = bg.GetUntrimmedBounds();
		dialogBounds.center = transform.TransformPoint(dialogBounds.center);
		// The offset puts the dialog's bottom at the background's top, and MoveFrom animates from
		// there down to the current position.
		Vector3 targetPosition = new Vector3(transform.position.x, transform.position.y + (bgWorldBounds.max.y - dialogBounds.min.y), transform.position.z); 
		
		Hashtable showTweenArgs = new Hashtable();
		showTweenArgs.Add("position", targetPosition);
		showTweenArgs.Add("time", showAnimDurationS);
		showTweenArgs.Add("easetype", showAnimEase);
		
		iTween.MoveFrom(this.gameObject, showTweenArgs);
	}
	
	private void HandleOkBtClicked(object sender, System.EventArgs e)
	{
		// Listeners run while the scene is still disabled and before Destroy is called.
		if (OkBtClicked != null) { OkBtClicked(this, new System.EventArgs()); }
		scene.SceneEnabled = true;
		Destroy(this.gameObject);		
	}
	
	private void HandleCancelBtClicked(object sender, System.EventArgs e)
	{
		scene.SceneEnabled = true;
		Destroy(this.gameObject);		
	}
}
