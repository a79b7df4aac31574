using UnityEngine;

/// <summary>
/// Turns touch and left-mouse input into OnTouchDown, OnTouchUp, OnTouchMoved, OnTouchOver,
/// OnTouchOut and OnTouchCanceled messages for one active finger at a time, sent according to
/// PropagationType.
/// </summary>
public class SETouchable : MonoBehaviour{

	public bool Focusable = true;							// Chceme, aby prvek mel koncept "focus". Napriklad to znamena,
															// ze nelze dotykat dve tlacitka najednou. Prvek tedy pri prvnim
															// dotyku hlasi do "touchFocus" komponenty tento svuj objekt.

	// Pokud chceme, aby SETouchable zachytaval pouze dany objekt pod mysi, tak primotazneme kameru se kterou to pocita. Jinak
	// se zkousi pouzit kamera "Camera.current", a pokud tam kamera neni, tak se pouzije hlavni kamera.
	public Camera InputCamera;

	// Pokud chceme, aby SETouchable zachytaval vsechyn objekty pod uv. bodem, tak musime tuto hodnotu nastavit na "true". Pokud ne, akceptuje se 
	// pouze ten objekt, ktery je nejblize kamere.
	public bool RaycastAll;

	// Collider, na ktery se testuje dotyk. Pokud neni nastaven, pouzije se collider tohoto objektu.
	public Collider InteractiveCollider;

	// Pokud je nastaveno ScrollBehaviour, dotyk se pri pohybu prstu zrusi.
	public bool ScrollBehaviour;
	// Collider scrollovaciho prvku. Pri hledani nejblizsiho objektu se ignoruje.
	public Collider ScrollCollider;

	// Zpusob, jakym se posilaji zpravy o dotyku.
	public SEPropagationType PropagationType;

	public bool TouchInput = true;
	public bool MouseInput = true;

	private bool touchActive;
	private int fingerId;
	private bool touchOver;
  
	private Vector2 lastMousePosition;
	
	
	
	private void Start(){
	}
	
	private void Update(){

		// multi-touch mobilni zarizeni
		if(TouchInput){
			foreach(Touch unityTouch in Input.touches){
				SETouch seTouch = new SETouch();
				seTouch.fingerId = unityTouch.fingerId;
				seTouch.position = unityTouch.position;
				seTouch.deltaPosition = unityTouch.deltaPosition;
				seTouch.deltaTime = unityTouch.deltaTime;
				seTouch.tapCount = unityTouch.tapCount;
				seTouch.phase = unityTouch.phase;
				ProcessTouch(seTouch);
			}
		}

		// mys
		SETouch mouseTouch;
		// Mouse input is read only while no finger is on the screen, so a device that reports both
		// never yields two touches for one press.
		if(MouseInput && Input.touches.Length == 0 && CreateSETouchFromMouse(out mouseTouch)){
			ProcessTouch(mouseTouch);
		}
	}

	
	
	public bool TouchActive {
		get{ return touchActive; }
	}
	
	/// <summary>
	/// GET, fingerId aktivniho dotyku, nebo -1.
	/// </summary>
	public int FingerId {
		get{
			if(touchActive){
				return fingerId;
			}
			else {
				// -1 means no active touch; finger ids from Unity start at zero, so -1 never
				// matches a real finger.
				return -1;
			}
		}
	}
	
	public bool TouchOver {
		get{ return touchOver; }
	}
	
	/// <summary>
	/// Zrusi aktualni dotyk. 
	/// </summary>
	public void CancelTouch(){

		// Odebere focus
		if(touchActive == true) RemoveTouchFocus();
		
		// Pokud je dotyk aktivni, posle se zprava "OnTouchCanceled" a dotyk se ukonci.
		if(touchActive == true){
			// A synthetic touch with zero position and delta, since a cancel from code has no real
			// input to report.
			SETouch touch = new SETouch();
			touch.deltaPosition = Vector2.zero;
			touch.deltaTime = 0;
			touch.fingerId = fingerId;
			touch.phase = TouchPhase.Canceled;
			touch.position = Vector2.zero;
			touch.tapCount = 1;
			PropagateMessage("OnTouchCanceled", touch, SendMessageOptions.DontRequireReceiver);
			// Cleared after the message, so a receiver of OnTouchCanceled still sees TouchActive
			// as true.
			touchActive = false;
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Starts a touch without any hit test or focus check; SetTouchFocus still takes the global
	/// focus when Focusable.
	/// </summary>
	public void ActivateTouch(int fingerId){
		SetTouchFocus(fingerId);
		touchOver = true;
		touchActive = true;
		this.fingerId = fingerId;
	}
	
	/// <summary>
	/// Proces Touch
	/// </summary>
	private void ProcessTouch(SETouch touch){
		
		// While a touch is active, every other fingerId is ignored until that finger ends or is
		// canceled.
		if(touchActive == true){
			if (fingerId == touch.fingerId) {
				ProcessExistingTouch(touch);
			}
		}
		else {
			// Nelze reagovat na novy dotyk, pokud je prvek focusable a na obrazovce je vice prstu.
			if(Focusable && Input.touches.Length > 1){
				return;
			}

			CheckForNewTouchActivation(touch);
		}
	}
	
	private void ProcessExistingTouch(SETouch touch){
		switch(touch.phase){
			// Ended sends OnTouchUp only if the finger is still over the object, otherwise
			// OnTouchCanceled; either way the touch ends.
			case TouchPhase.Ended :
				CheckForTouchUp(touch);
				touchActive = false;
				break;
			
			case TouchPhase.Moved :
				ProcessTouchMovement(touch);
				break;
				
			case TouchPhase.Canceled :
				RemoveTouchFocus();
				PropagateMessage("OnTouchCanceled", touch, SendMessageOptions.DontRequireReceiver);
				touchActive = false;
				break;
		}
	}
	
	private void CheckForTouchUp(SETouch touch){
		if(touchOver == true){
			RemoveTouchFocus();
			PropagateMessage("OnTouchUp", touch, SendMessageOptions.DontRequireReceiver);
		}
		else{
			RemoveTouchFocus();
			PropagateMessage("OnTouchCanceled", touch, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	private void ProcessTouchMovement(SETouch touch){
		// With ScrollBehaviour any Moved phase cancels at once, passing the drag to the scrolling
		// element.
		if(ScrollBehaviour){

			// Pokud je touchable ScrollBehaviour, tak se dotyk zrusi hned jakmile se prst pohne.
			RemoveTouchFocus();
			touchActive = false;
			PropagateMessage("OnTouchCanceled", touch, SendMessageOptions.DontRequireReceiver);
		}
		else {
			// OnTouchMoved goes out before the over/out check, so it arrives ahead of any
			// OnTouchOver or OnTouchOut from the same move.
			PropagateMessage("OnTouchMoved", touch, SendMessageOptions.DontRequireReceiver);
			// Kontrola, zda je prst stale nad objektem.
			if(IsTouchIntersectingGameObject(touch)){
				// OnTouchOver and OnTouchOut fire only on a change of state, not on every move.
				if(touchOver == false){
					touchOver = true;
					
					PropagateMessage("OnTouchOver", touch, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if(touchOver == true){
				touchOver = false;
				PropagateMessage("OnTouchOut", touch, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	private void CheckForNewTouchActivation(SETouch touch){
		// Only a Began phase can start a touch; a finger that slides onto the object later is
		// never picked up.
		if(touch.phase == TouchPhase.Began){
			bool isTouchOnGameObject = false;
			
			// Pokud RaycastAll == true, staci, aby paprsek prosel colliderem, i kdyz je prekryty.
			if(RaycastAll){
				isTouchOnGameObject = IsTouchIntersectingGameObject(touch);
			}
			else {
				// Pokud RaycastAll == false, tak se poustena ray z kamery kontroluje komu patri object nejblize ke kamere.
				isTouchOnGameObject = IsTouchIntersectingNearestGameObject(touch);
			}
			

			if(isTouchOnGameObject){
				if(Focusable){
					// Pokud je touchable focusable, a soucasne ma focus jiny prvek,
					// tak nelze reagovat.
					if(CanReadTouches(touch.fingerId) == false){
						return;
					}
				}

				// Prvek ziska vlastnictvi globalniho focusu.
				SetTouchFocus(touch.fingerId);

				touchOver = true;
				touchActive = true;

				// fingerId is stored before OnTouchDown so a receiver that reads FingerId gets the
				// new finger.
				fingerId = touch.fingerId; 
				PropagateMessage("OnTouchDown", touch, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	// Jestli ray casted z kamery se zapletla s nejakym colliderem.
	private bool IsTouchIntersectingGameObject(SETouch touch){
		// Zjisteni si kamery. Ta je priorita v tomto poradi:
		// 1. Ona nastavena v inspektoru.
		// 2. Camera.current
		// 3. Camera.main
		Camera inputCamera = GetCamera();
		// Without any camera no hit is possible, so the touch is treated as a miss.
		if (inputCamera == null) {
			return false;
		}
		Vector3 touchPoint = new Vector3(touch.position.x, touch.position.y, 0);
		Ray ray = inputCamera.ScreenPointToRay(touchPoint);		
		RaycastHit[] raycastHits = Physics.RaycastAll(ray);
		
		// zjisteni jestli prochazi collider. GetCollider vraci InteractiveCollider nebo collider objektu
		Collider collider = GetCollider();
		for(int i=0; i < raycastHits.Length; i++){
			if(raycastHits[i].collider == collider){
				return true;
			}
		}
		return false;
	}
	
	private bool IsTouchIntersectingNearestGameObject(SETouch touch){
		// Zjisteni si kamery. Ta je priorita v tomto poradi:
		// 1. Ona nastavena v inspektoru.
		// 2. Camera.current
		// 3. Camera.main
		Camera inputCamera = GetCamera();
		if(inputCamera == null){
			return false;
		}
		Vector3 touchPoint = new Vector3(touch.position.x, touch.position.y, 0);
		Ray ray = inputCamera.ScreenPointToRay(touchPoint);
		RaycastHit[] raycastHits = Physics.RaycastAll(ray);

		// zjisteni jestli prochazi collider. GetCollider vraci InteractiveCollider nebo collider objektu
		Collider collider = GetCollider();
		
		// If nothing is hit, closestCollider stays null and the test fails unless GetCollider also
		// returns null.
		float closestDistance = float.MaxValue;
		Collider closestCollider = null;
		for(int i=0; i < raycastHits.Length; i++){
			RaycastHit raycastHit = raycastHits[i];

			// ScrollCollider se pri hledani nejblizsiho objektu ignoruje.
			if(raycastHit.distance < closestDistance && raycastHit.collider != ScrollCollider){
				closestDistance = raycastHit.distance;
				closestCollider = raycastHit.collider;
			}
		}
		
		if(collider == closestCollider){
			// Nas collider je nejblize kamere.
			return true;
		}
		return false;
	}
	
	private Collider GetCollider(){
		if(InteractiveCollider != null){
			return InteractiveCollider;
		}
		// Can return null when the object has no collider and InteractiveCollider is unset.
		return gameObject.GetComponent<Collider>();
	}
	
	private Camera GetCamera(){
		if(InputCamera != null){
			return InputCamera;
		}
		else if(Camera.current != null){
			return Camera.current;
		}
		else {
			return Camera.main;	
		}
	}

	/// <summary>
	/// Zjisti podle aplikacni komponenty SETouchFocus, zda muze tento prvek prijmout dotyk.
	/// </summary>
	private bool CanReadTouches(int fingerId){
		
		SETouchFocus touchFocus = null;

		// The focus component is looked up only when one of the two branches below will use it; if
		// it is missing, the touch is allowed.
		if(Focusable || ScrollCollider != null){
			touchFocus = SEApplication.GetAppComponent<SETouchFocus>();
			if(touchFocus == null){
				Debug.LogWarning("Nelze nalezt aplikacni komponentu SETouchFocus.");
				return true;
			}
		}
		
		if(ScrollCollider != null){
			// Pokud ma prvek ScrollCollider, lze dotyk cist jen tehdy, kdyz fingerId odpovida fingerId ve focusu.
			if(touchFocus.FingerId == fingerId){
				return true;
			}
			return false;
		}
		else if(Focusable){
			// Pokud je global focus tento GameObject, nebo NULL, tehdy je prvek
			// pouzitelny.
			if(touchFocus.TouchFocus == gameObject || touchFocus.TouchFocus == null){
				return true;
			}
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Nastavuje se focus na fingerId, pokud pouzijeme focusable koncept. Pokud ma prvek ScrollCollider,
	/// focus se nenastavuje.
	/// </summary>
	private void SetTouchFocus(int fingerId){
		// An element with a ScrollCollider never takes or releases the global focus, so the scroll
		// element keeps it.
		if(ScrollCollider != null){
			return;
		}

		if(Focusable){
			SETouchFocus touchFocus = SEApplication.GetAppComponent<SETouchFocus>();
			if(touchFocus != null){
				touchFocus.TouchFocus = gameObject;
				// Ulozi se i fingerId dotyku, ktery focus ziskal.
				touchFocus.FingerId = fingerId;
			}
			else {
				Debug.LogWarning("Nelze nalezt aplikacni komponentu SETouchFocus.");
			}
		}
	}
	
	/// <summary>
	/// Odebere focus. Vola se pri ukonceni nebo zruseni dotyku. Pokud ma prvek ScrollCollider,
	/// focus se neodebira.
	/// </summary>
	private void RemoveTouchFocus(){
		if(ScrollCollider != null){
			return;
		}

		if(Focusable){
			SETouchFocus touchFocus = SEApplication.GetAppComponent<SETouchFocus>();
			if(touchFocus != null){
				// Only the object is cleared; the stored FingerId stays as it was.
				touchFocus.TouchFocus = null;
			}
			else {
				Debug.LogWarning("Nelze nalezt aplikacni komponentu SETouchFocus.");
			}
		}
	}

	/// <summary>
	/// Metoda konvertuje mysi vstupy na SETouch vstup.
	/// </summary>
	/// <param name="mouseTouch">Mouse touch.</param>
	private bool CreateSETouchFromMouse(out SETouch mouseTouch){
		bool result = false;
		SETouch newMouseTouch = new SETouch();
		// The mouse always acts as finger 1, so it can collide with a real touch with that id.
		newMouseTouch.fingerId = 1;
		newMouseTouch.position = Input.mousePosition;
		newMouseTouch.deltaPosition = new Vector2 (0f, 0f);
		newMouseTouch.deltaTime = Time.deltaTime;
		newMouseTouch.tapCount = 1;
		
		// Down, Up and Held are tested in that order, so a press and release in one frame reports
		// only Began.
		if(Input.GetMouseButtonDown(0)){
			result = true;
			lastMousePosition = newMouseTouch.position;
			newMouseTouch.phase = TouchPhase.Began;
		}
		else if(Input.GetMouseButtonUp(0)){
			result = true;
			newMouseTouch.phase = TouchPhase.Ended;
		}
		else if(Input.GetMouseButton(0)){
			result = true;

			// Held with no movement gives Stationary, which ProcessExistingTouch ignores.
			if(lastMousePosition == newMouseTouch.position){
				newMouseTouch.phase = TouchPhase.Stationary;
			}
			else {
				newMouseTouch.phase = TouchPhase.Moved;
				// Delta is from the previous frame, e.g. (100,50) then (104,50) gives (4,0).
				newMouseTouch.deltaPosition = newMouseTouch.position - lastMousePosition;
			}

			lastMousePosition = newMouseTouch.position;
		}

		mouseTouch = newMouseTouch;

		return result;
	}
	
	private void PropagateMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver){
		switch (PropagationType) {
		case SEPropagationType.SendMessage:
			gameObject.SendMessage(methodName, value, options);
			break;
		case SEPropagationType.BroadcastMessage:
			gameObject.BroadcastMessage(methodName, value, options);
			break;
		case SEPropagationType.SendMessageUpwards:
			gameObject.SendMessageUpwards(methodName, value, options);
			break;
		}
	}
	
	/// <summary>
	/// Overload without a payload, for receivers that take no parameter.
	/// </summary>
	private void PropagateMessage(string methodName, SendMessageOptions options){
		switch (PropagationType) {
		case SEPropagationType.SendMessage:
			gameObject.SendMessage(methodName, options);
			break;
		case SEPropagationType.BroadcastMessage:
			gameObject.BroadcastMessage(methodName, options);
			break;
		case SEPropagationType.SendMessageUpwards:
			gameObject.SendMessageUpwards(methodName, options);
			break;
		}
	}
	
}
