using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Owns all timers and drives them once per frame through a hidden proxy object.
/// </summary>
public class SETimerManager : SEAppComponent {
	
	private List<SETimer> timers;
	
	public SETimerManager() {
		timers = new List<SETimer>();
		InitTimerGameObject();
	}
	
	public SETimer CreateTimer(float delay, long repeatCount) {
		SETimer timer = new SETimer(this, delay, repeatCount);
		timers.Add(timer);
		return timer;
	}
	
	public void DestroyTimer(SETimer timer) {
		timers.Remove(timer);
	}
	
	public void Update(float deltaTime) {		
		// Uses an index so that a timer removing itself while it runs does not break the loop;
		// the index then steps back, so the timer after it still runs that frame.
		for (int i=0;i<timers.Count;i++) {
			SETimer timer = timers[i];
			timer.Update(deltaTime);
			if (i < timers.Count && timers[i] != timer) i--;
		}	
	}
	
	private void InitTimerGameObject() {		
		// Each manager creates its own proxy object, and destroying the proxy stops every timer.
		GameObject gameObject = new GameObject();
		gameObject.name = "SETimerManagerProxy";
		SETimerManagerProxy proxy = gameObject.AddComponent<SETimerManagerProxy>();
		proxy.TimerManager = this;
	}
	
}

class SETimerManagerProxy : MonoBehaviour {

	public SETimerManager TimerManager;
		
	private void Update() {
		if (TimerManager != null) {
			TimerManager.Update(Time.deltaTime);
		}
	}	
}
