/*
 * Counts frames and sends the count as OnFPS to components on this GameObject each time a second
 * of frame time builds up. Subtracting one second keeps the leftover fraction for the next count.
 */
using UnityEngine;

public class SEFPSCounter : MonoBehaviour {

	float elapsedTime;
	int counter;

	void Awake(){
		elapsedTime = 0f;
		counter = 0;
	}

	void Update(){
		counter++;
		elapsedTime += Time.deltaTime;

		if(elapsedTime >= 1f){
			elapsedTime -= 1f;
			gameObject.SendMessage("OnFPS", counter, SendMessageOptions.DontRequireReceiver);
			counter = 0;
		}
	}
}
