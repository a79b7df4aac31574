using UnityEngine;

/** 
 * SEDraggable torna um objeto 2D arrastável por toques ou mouse.
*/
public class SEDraggable : MonoBehaviour, SEITouchableListener
{
	/*
	 * Camera utilizada para o controle do toque. Caso a scene use mais de uma câmera e esse campo não seja
	 * definido, a câmera usada será aquela renderizada por último.
	 */
	public Camera InputCamera;

	/** 
	 * Normal do plano que passa pelo objeto que será arrastado. O cálculo da intersecção do dedo é realizado
	 * nesse plano.
	 * É possível mudar essa normal para na etapa de arrasto do objeto ele se mova em planos diferentes.
	 */
	public Vector3 DraggingPlaneNormal = new Vector3(0f, 0f, -1f);
	
	/**
	 * Esse valor informa como a mensagem de arrasto vai ser propagada. 
	 * Envia para o objeto, para seus filhos ou para seu pai. Mais detalhes em SEPropagationType.cs
	 */
	public SEPropagationType PropagationType;

	/**
	 * Controla se o objeto vai ter a posição movida pelo arraste.
	 * Isso é útil caso queira mover outro objeto de acordo com o arraste. Nesse caso é necessário  criar um script que implementa SEIDraggableListener
	 * e tratar a posição como quiser.
	 */
	public bool MoveEnabled = true;
	
	private Vector3 draggingSpeed = new Vector3(0f, 0f, 0f);

	private Vector3 objectDeltaPosition;

	private Vector3 objectPosition;
	
	private bool draggingSpeedValid;
	
	private TimePosition timePosition;

	void Start()
	{
	}

	void Update()
	{

	}
	
	public void OnTouchDown(SETouch touch)
	{
		// Speed from an earlier touch is cleared so a tap without movement does not fling.
		draggingSpeed = Vector3.zero;
		
		draggingSpeedValid = false;
		timePosition.valid = false;

		Vector3 intersectionPoint;
		if(TouchIntersectsDraggingPlane(touch, out intersectionPoint))
		{
			// Keeps the offset between the finger and the object so it does not jump to the finger
			// on the first move.
			objectDeltaPosition = gameObject.transform.position - intersectionPoint;
		}
		else
		{
			objectDeltaPosition = Vector3.zero;
		}

		objectPosition = gameObject.transform.position; 
		// Seeds the time and position sample that later moves measure speed against.
		UpdateDraggingSpeed(objectPosition);
		
		PropagateMessage("OnDraggingStarted", SendMessageOptions.DontRequireReceiver); 
	}
	
	public void OnTouchUp(SETouch touch)
	{
		// Speed is recomputed on release only when no move produced one.
		CheckForValidDraggingSpeed(touch);
		PropagateMessage("OnDraggingEnded", draggingSpeed, SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnTouchCanceled(SETouch touch)
	{
		CheckForValidDraggingSpeed(touch);
		PropagateMessage("OnDraggingEnded", draggingSpeed, SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnTouchOver(SETouch touch)
	{
	}
	
	public void OnTouchOut(SETouch touch)
	{
	}
	
	public void OnTouchMoved(SETouch touch)
	{
		Vector3 intersectionPoint;
		if(TouchIntersectsDraggingPlane(touch, out intersectionPoint))
		{
			Vector3 newObjectPosition = intersectionPoint + objectDeltaPosition;
			
			// Listeners get the per-move delta, not the absolute position, so they can damp or
			// ignore it.
			Vector3 objectMoveDeltaPosition = newObjectPosition - objectPosition;
			objectPosition = newObjectPosition;

			UpdateDraggingSpeed(objectPosition);
			
			if(MoveEnabled)
			{
				gameObject.transform.position = objectPosition;
			}

			PropagateMessage("OnDraggingMoved", objectMoveDeltaPosition, SendMessageOptions.DontRequireReceiver);
		}
	}

	/**
	 * Verifica a intersecção entre o plano que passa pelo objeto e o toque. E informa se este ocorreu.
	 * Essa intersecção ocorrerá caso a câmera esteja posicionada atrás do objeto, se igual ou na frente a intersecção não irá ocorrer.
	 * Caso seja detectada a intersecção, a intersectionPoint terá o ponto resultante.
	 */
	private bool TouchIntersectsDraggingPlane(SETouch touch, out Vector3 intersectionPoint)
	{
		Camera currentCamera = GetCamera();
		if(currentCamera == null)
		{
			intersectionPoint = Vector3.zero;
			return false;
		}

		Ray ray = currentCamera.ScreenPointToRay(touch.position);
		Plane plane = new Plane(DraggingPlaneNormal, gameObject.transform.position);
		float enter;	
		// Raycast fails when the ray is parallel to the plane or the plane lies behind the camera;
		// that move is then skipped.
		if (plane.Raycast(ray, out enter)) 
		{
			intersectionPoint = ray.GetPoint (enter);
			return true;
		}
		intersectionPoint = Vector3.zero;
		return false;
	}

	private Camera GetCamera()
	{
		if(InputCamera != null)
		{
			return InputCamera;
		}

		// Camera.current is set only while a camera is rendering, so outside rendering this
		// usually falls back to Camera.main.
		if(Camera.current != null)
		{
			return Camera.current;
		}

		return Camera.main;
	}
	
	private void UpdateDraggingSpeed(Vector3 objectPosition)
	{
		if(!timePosition.valid)
		{
			timePosition.time = Time.time;
			timePosition.position = objectPosition;
			timePosition.valid = true;
		}
		else
		{
			float diffTime = Time.time - timePosition.time;
			
			// Controle para que, em baixas frequencias do dispositivo ele não fique lerdo no resultado final
			if(diffTime > TimePosition.INTERVAL)
			{ 
				draggingSpeed = (objectPosition - timePosition.position) / diffTime;
				draggingSpeedValid = true;
				timePosition.time = Time.time;
				timePosition.position = objectPosition;
			}
		}
	}
	
	private void CheckForValidDraggingSpeed(SETouch touch)
	{
		// Se não recebeu movimento, não terá como saber a velocidade. Terá que fazer o último calculo.
		Vector3 intersectionPoint;
		// With no time since touch down the speed stays zero, as OnTouchDown set it.
		if(!draggingSpeedValid && Time.time > timePosition.time && TouchIntersectsDraggingPlane(touch, out intersectionPoint))
		{
			Vector3 newObjectPosition = intersectionPoint + objectDeltaPosition;
			
			draggingSpeed = (newObjectPosition - timePosition.position) / (Time.time - timePosition.time);
		}
	}
	
	private void PropagateMessage(string methodName, object value, SendMessageOptions options)
	{
		switch (PropagationType)
		{
			case SEPropagationType.SendMessage:
				gameObject.SendMessage (methodName, value, options);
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
	/// Overload without a value, for messages whose receivers take no argument, such as
	/// OnDraggingStarted.
	/// </summary>
	private void PropagateMessage(string methodName, SendMessageOptions options)
	{
		switch (PropagationType)
		{
			case SEPropagationType.SendMessage:
				gameObject.SendMessage (methodName, options);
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
