using UnityEngine;
using System;

/**
 * ScrollComponent é um componente que permite colocar um conteúdo em uma área menor do que ele (scroll).
 * Este conteúdo pode ter uma posição âncora e permite o controle somente de uma ou das duas direções. Sendo que, colocando somente uma direção,
 * a outra irá se adaptar a área disponível.
 */
public class SEScrollComponent : MonoBehaviour, SEIDraggableListener 
{
	/**
	 * Largura da área
	*/
	public float Width = 400;
	/**
	 * Altura da área
	*/
	public float Height = 300;
	/**
	 * Âncora da área
	*/
	public SEAnchor Anchor = SEAnchor.LowerLeft;

	/**
	 * Conteúdo da barra
	*/
	public GameObject Content;
	/**
	 * Ancora para o conteúdo caso ele seja bem menor do que o Scroll
	*/
	public SEAnchor ContentAnchor = SEAnchor.LowerLeft;
	/**
	 * Permite scroll horizontal
	*/
	public bool HorizontalScrolling = true;
	/**
	 * Permite scroll vertical
	*/
	public bool VerticalScrolling = true;
	/**
	 * Classe do conteúdo
	*/
	public string ContentClass = "SEScrollComponentContent";

	/**
	 * Determina o tempo de deceleração baseada na velocidade inicial.
	*/
	public float Deceleration = 700;
	/**
	 * "Elasticidade" do movimento quando o conteúdo ultrapassa as bordas
	*/
	public float OutsideTweenTime = 1f;

	/**
	 *  Evento que é disparado quando o movimento de scroll vertical é iniciado programaticamente
	*/
	public event EventHandler<SEScrollComponentEventArgs> VerticalMoveStarted;
	/**
	 *  Evento que é disparado quando o movimento de scroll vertical atinge a posição final ou o container atinge os limites e termina o percurso
	*/
	public event EventHandler<SEScrollComponentEventArgs> VerticalMoveFinished;
	/**
	 *  Evento que é disparado quando o movimento de scroll vertical é interrompido pelo usuario
	*/
	public event EventHandler<SEScrollComponentEventArgs> VerticalMoveCanceled;

	/**
	 *  Evento que é disparado quando o movimento de scroll horizontal é iniciado programaticamente
	*/
	public event EventHandler<SEScrollComponentEventArgs> HorizontalMoveStarted;
	/**
	 *  Evento que é disparado quando o movimento de scroll horizontal atinge a posição final ou o container atinge os limites e termina o percurso
	*/
	public event EventHandler<SEScrollComponentEventArgs> HorizontalMoveFinished;
	/**
	 *  Evento que é disparado quando o movimento de scroll horizontal é interrompido pelo usuario
	*/
	public event EventHandler<SEScrollComponentEventArgs> HorizontalMoveCanceled;

	/**
	 *  Evento que é disparado quando o usuario entra no modo de arrastar o ScrollComponent (Touch Down)
	*/
	public event EventHandler<SEScrollComponentEventArgs> UserDraggingStarted;
	/**
	 *  Evento que é disparado quando o usuario sai do modo de arrastar o ScrollComponent (Touch Up ou Touch Cancel)
	*/
	public event EventHandler<SEScrollComponentEventArgs> UserDraggingEnded;

	/**
	 *  Evento que é disparado quando o ScrollComponent é inicializado
	*/
	public event EventHandler<SEScrollComponentEventArgs> Initialized;

	/// <summary>
	/// Held here because the content component may be added at runtime by name, so it is not always
	/// reachable as a serialized reference.
	/// </summary>
	private SEScrollComponentContent scrollComponentContent; // referencia para o conteúdo, mesmo que não seja possível pegar através do Unity3D
	private Transform contentTransform;
	private SEScrollComponentTween horizontalTween;
	private SEScrollComponentTween verticalTween;
	private bool userDragging;

	public SEScrollComponentContent ScrollContent
	{
		get
		{
			return scrollComponentContent;
		}
	}

	/**
	 * Faz a transição da posição inicial para a posição desejada
	 * @param position Posição final
	 * @param time Tempo para realizar a transição
	 * 
	*/
	public void SetVerticalPosition(float position, float time)
	{
		// Stopping first means a running tween, including an elastic return, is replaced rather
		// than merged with the new one.
		verticalTween.Stop();
		verticalTween.Start(position, time, false);
	}
	
	/**
	 * Faz a transição da posição inicial para a posição desejada
	 * @param position Posição final
	 * @param time Tempo para realizar a transição
	 * 
	*/
	public void SetHorizontalPosition(float position, float time)
	{
		horizontalTween.Stop();
		horizontalTween.Start(position, time, false);
	}

	/**
	 * Informa se o conteúdo está em movimento
	 * @return True caso esteja, false caso contrário
	*/
	public bool Scrolling
	{
		get
		{
			// True while either axis tween is running; user dragging alone does not count as
			// scrolling.
			return verticalTween.Active || horizontalTween.Active;
		}
	}
	
	/**
	 * Informa se o conteúdo está ou não sendo arrastado pelo usuário 
	 * @return True caso esteja, false caso contrário
	*/
	public bool UserDragging
	{
		get
		{
			return userDragging;
		}
	}

	public Vector2 ContentPosition
	{
		get
		{
			return new Vector2(contentTransform.localPosition.x, contentTransform.localPosition.y);
		}
		set
		{
			// Any running tween would overwrite the position on its next update, so movement is
			// stopped before the direct assignment.
			StopMovement ();
			// Keeps the content's current depth; only x and y are taken from the value.
			Vector3 position = new Vector3(value.x, value.y, contentTransform.localPosition.z);
			contentTransform.localPosition = position;
		}
	}

	/**
	 * Método que será chamado quando o evento VerticalMoveStarted for disparado
	 * @param startPosition Posição inicial do scroll
	 * @param endPosition Posição final do scroll
	 * @param time Tempo do scroll
	*/ 
	public virtual void OnVerticalMoveStarted(float startPosition, float endPosition, float time)
	{
		// Copying the delegate to a local before the null check avoids a race with a listener
		// unsubscribing between the check and the call.
		EventHandler<SEScrollComponentEventArgs> handler = VerticalMoveStarted;
		if (handler != null) 
		{
			SEScrollComponentEventArgs args = new SEScrollComponentEventArgs(this, scrollComponentContent, contentTransform);
			handler(this, args);
		}
	}

	/**
	 * Método que será chamado quando o evento HorizontalMoveStarted for disparado
	 * @param startPosition Posição inicial do scroll
	 * @param endPosition Posição final do scroll
	 * @param time Tempo do scroll
	*/ 
	public virtual void OnHorizontalMoveStarted(float startPosition, float endPosition, float time)
	{
		EventHandler<SEScrollComponentEventArgs> handler = HorizontalMoveStarted;
		if (handler != null) 
		{
			SEScrollComponentEventArgs args = new SEScrollComponentEventArgs(this, scrollComponentContent, contentTransform);
			handler(this, args);
		}
	}

	/**
	 * Método que será chamado quando o evento VerticalMoveFinished for disparado
	 * @param startPosition Posição inicial do scroll
	 * @param endPosition Posição final do scroll
	 * @param time Tempo do scroll
	*/ 
	public virtual void OnVerticalMoveFinished(float startPosition, float endPosition, float time)
	{
		EventHandler<SEScrollComponentEventArgs> handler = VerticalMoveFinished;
		if (handler != null) 
		{
			SEScrollComponentEventArgs args = new SEScrollComponentEventArgs(this, scrollComponentContent, contentTransform);
			handler(this, args);
		}
	}

	/**
	 * Método que será chamado quando o evento HorizontalMoveFinished for disparado
	 * @param startPosition Posição inicial do scroll
	 * @param endPosition Posição final do scroll
	 * @param time Tempo do scroll
	*/ 
	public virtual void OnHorizontalMoveFinished(float startPosition, float endPosition, float time)
	{
		EventHandler<SEScrollComponentEventArgs> handler = HorizontalMoveFinished;
		if (handler != null) 
		{
			SEScrollComponentEventArgs args = new SEScrollComponentEventArgs(this, scrollComponentContent, contentTransform);
			handler(this, args);
		}
	}

	/**
	 * Método que será chamado quando o evento VerticalMoveCanceled for disparado
	 * @param startPosition Posição inicial do scroll
	 * @param endPosition Posição final do scroll
	 * @param time Tempo do scroll
	 * @param currentPosition Posição no momento do cancelamento
     * @param elapsedTime Tempo decorrido no momento do cancelamento
	 * */ 
	public virtual void OnVerticalMoveCanceled(float startPosition, float endPosition, float time, float currentPosition, float elapsedTime)
	{
		EventHandler<SEScrollComponentEventArgs> handler = VerticalMoveCanceled;
		if (handler != null) 
		{
			SEScrollComponentEventArgs args = new SEScrollComponentEventArgs(this, scrollComponentContent, contentTransform);
			handler(this, args);
		}
	}

	/**
	 * Método que será chamado quando o evento HorizontalMoveCanceled for disparado
	 * @param startPosition Posição inicial do scroll
	 * @param endPosition Posição final do scroll
	 * @param time Tempo do scroll
	 * @param currentPosition Posição no momento do cancelamento 
	 * @param elapsedTime Tempo decorrido no momento do cancelamento 
	*/ 
	public virtual void OnHorizontalMoveCanceled(float startPosition, float endPosition, float time, float currentPosition, float elapsedTime)
	{
		EventHandler<SEScrollComponentEventArgs> handler = HorizontalMoveCanceled;
		if (handler != null) 
		{
			SEScrollComponentEventArgs args = new SEScrollComponentEventArgs(this, scrollComponentContent, contentTransform);
			handler(this, args);
		}
	}

	/**
	 * Método que será chamado quando o evento UserDraggingStarted for disparado
	*/ 
	public virtual void OnUserDraggingStarted()
	{
		EventHandler<SEScrollComponentEventArgs> handler = UserDraggingStarted;
		if (handler != null) 
		{
			SEScrollComponentEventArgs args = new SEScrollComponentEventArgs(this, scrollComponentContent, contentTransform);
			handler(this, args);
		}
	}

	/**
	 * Método que será chamado quando o evento UserDraggingEnded for disparado
	*/ 
	public virtual void OnUserDraggingEnded()
	{
		EventHandler<SEScrollComponentEventArgs> handler = UserDraggingEnded;
		if (handler != null) 
		{
			SEScrollComponentEventArgs args = new SEScrollComponentEventArgs(this, scrollComponentContent, contentTransform);
			handler(this, args);
		}
	}

	/**
	 * Método que será chamado quando o evento Initialized for disparado
	*/ 
	public virtual void OnInitialized()
	{
		EventHandler<SEScrollComponentEventArgs> handler = Initialized;
		if (handler != null) 
		{
			SEScrollComponentEventArgs args = new SEScrollComponentEventArgs(this, scrollComponentContent, contentTransform);
			handler(this, args);
		}
	}
	
	/// <summary>
	/// Everything is built in Awake so other components can rely on the tweens and content existing
	/// by their Start.
	/// </summary>
	void Awake()
	{
		Init();
	}

	void OnDrawGizmos()
	{
		Gizmos.color = new Color(1,0,0,0.5F);
		Vector3 newVector = UpdateVector3ByAnchor(this.transform.position, Anchor, Width, Height);

		Gizmos.DrawCube(newVector, new Vector3(Width, Height, 10f));
	}

	void Update()
	{
		// Refreshed every frame so changes to Width, Height or Anchor at runtime reach the
		// collider.
		UpdateCollider();
		horizontalTween.Update(Time.deltaTime);
		verticalTween.Update(Time.deltaTime);
		// Elastic return and anchoring wait until the finger is lifted; otherwise they would fight
		// the drag.
		if(!userDragging)
		{
			CheckOutsideBoundsMovement();
		}
	}
	
	public void OnDraggingMoved(Vector3 moveDeltaPosition)
	{
		// The raw delta is damped or zeroed per axis before it is applied, since the draggable
		// itself does not move.
		Vector3 deltaPosition = UpdateDeltaPosition(moveDeltaPosition);
		contentTransform.localPosition += deltaPosition;
	}

	public void OnDraggingStarted()
	{
		userDragging = true;
		// Touching the content stops any fling or snap in progress.
		StopMovement();
		OnUserDraggingStarted();
	}

	public void OnDraggingEnded(Vector3 draggingSpeed)
	{
		// Listeners are told the drag ended before the fling is computed, while UserDragging still
		// reads true.
		OnUserDraggingEnded();

		Vector2 contentMinPosition = scrollComponentContent.GetMinPosition(Width, Height, Anchor);
		Vector2 contentMaxPosition = scrollComponentContent.GetMaxPosition(Width, Height, Anchor);
		Vector3 contentPosition = contentTransform.localPosition;

		SEScrollComponentPosition scrollPosition = new SEScrollComponentPosition();

		if(HorizontalScrolling)
		{
			float[] horizontalPositions = scrollComponentContent.GetHorizontalPositions(Width, Height, Anchor);
			// With no speed and no snap positions there is nothing to tween; the bounds check in
			// Update then handles any overshoot.
			if(draggingSpeed.x != 0 || horizontalPositions != null)
			{
				// The fling target may land past the limits; the next Update starts the elastic
				// return from there.
				SEFinalTweenData horizontalTweenData = scrollPosition.ComputeTweenData(contentMinPosition.x, contentMaxPosition.x, contentPosition.x, draggingSpeed.x, Deceleration, horizontalPositions);
				horizontalTween.Start(horizontalTweenData.position, horizontalTweenData.time, false);
			}
		}

		if(VerticalScrolling)
		{
			float[] verticalPositions = scrollComponentContent.GetVerticalPositions(Width, Height, Anchor);
			if(draggingSpeed.y != 0 || verticalPositions != null)
			{
				SEFinalTweenData verticalTweenData = scrollPosition.ComputeTweenData(contentMinPosition.y, contentMaxPosition.y, contentPosition.y, draggingSpeed.y, Deceleration, verticalPositions);
				verticalTween.Start(verticalTweenData.position, verticalTweenData.time, false);
			}
		}

		// Cleared last, so CheckOutsideBoundsMovement cannot run in between and override the fling
		// just started.
		userDragging = false;
	}

	private void Init()
	{
		userDragging = false;
		// The touch and drag components must exist before the content and tweens so drag messages
		// have a receiver.
		CreateScripts();

		InitCollider();
		InitContent();
		// Tweens need contentTransform, so they are created only after InitContent.
		horizontalTween = new SEScrollComponentTween(this, contentTransform, SEScrollComponentAxis.HorizontalAxis);
		verticalTween = new SEScrollComponentTween(this, contentTransform, SEScrollComponentAxis.VerticalAxis);

		OnInitialized();
	}

	private Vector3 UpdateDeltaPosition(Vector3 moveDeltaPosition)
	{
		// Depth changes from the drag plane are dropped; content moves only in its own plane.
		moveDeltaPosition.z = 0;

		Vector2 contentMinPosition = scrollComponentContent.GetMinPosition(Width, Height, Anchor);
		Vector2 contentMaxPosition = scrollComponentContent.GetMaxPosition(Width, Height, Anchor);
		Vector3 contentPosition = contentTransform.localPosition;
		if(HorizontalScrolling)
		{
			if(contentPosition.x < contentMinPosition.x || contentPosition.x > contentMaxPosition.x)
			{
				// Past an edge the content follows at half the finger's movement, giving the
				// elastic feel. For example, a 20 unit drag moves it 10.
				moveDeltaPosition.x /= 2f;
			}
		}
		else
		{
			// A disabled axis ignores drag entirely.
			moveDeltaPosition.x = 0;
		}
		
		if(VerticalScrolling)
		{
			if(contentPosition.y < contentMinPosition.y || contentPosition.y > contentMaxPosition.y)
			{
				moveDeltaPosition.y /= 2f;
			}
		}
		else
		{
			moveDeltaPosition.y = 0;
		}
		return moveDeltaPosition;
	}

	/**
	* Verifica se o conteúdo ultrapassou os limites do Scroll e o movimenta para os limites
	*/
	private void CheckOutsideBoundsMovement()
	{
		Vector2 contentMinPosition = scrollComponentContent.GetMinPosition(Width, Height, Anchor);
		Vector2 contentMaxPosition = scrollComponentContent.GetMaxPosition(Width, Height, Anchor);
		Vector3 contentPosition = contentTransform.localPosition;
		Bounds bounds = scrollComponentContent.GetBounds();

		float[] horizontalPositions = scrollComponentContent.GetHorizontalPositions(Width, Height, Anchor);
		float[] verticalPositions = scrollComponentContent.GetVerticalPositions(Width, Height, Anchor);

		// An elastic tween already running on the axis is left to finish instead of being
		// restarted each frame.
		if(HorizontalScrolling && !horizontalTween.OutsideBoundsActive)
		{
			// Se o conteúdo nao "preenche" o Scroll, ancora ele na posição desejada
			if(bounds.size.x <= Width && horizontalPositions == null)
			{
				HorizontalContentToAnchorMovement(contentMinPosition, contentMaxPosition, contentPosition);
			}
			else if(contentPosition.x < contentMinPosition.x)
			{
				horizontalTween.Start(contentMinPosition.x, OutsideTweenTime, true);
			}
			else if(contentPosition.x > contentMaxPosition.x)
			{
				horizontalTween.Start(contentMaxPosition.x, OutsideTweenTime, true);
			}
		}

		if(VerticalScrolling && !verticalTween.OutsideBoundsActive)
		{
			// Se o conteúdo nao "preenche" o Scroll, ancora ele na posição desejada
			if(bounds.size.y <= Height && verticalPositions == null)
			{
				VerticalContentToAnchorMovement(contentMinPosition, contentMaxPosition, contentPosition);
			}
			else if(contentPosition.y < contentMinPosition.y)
			{
				verticalTween.Start(contentMinPosition.y, OutsideTweenTime, true);
			}
			else if(contentPosition.y > contentMaxPosition.y)
			{
				verticalTween.Start(contentMaxPosition.y, OutsideTweenTime, true);
			}
		}
	}
	
	/// <summary>
	/// Positions content smaller than the area according to ContentAnchor. Left alignment uses the
	/// max position, right alignment the min.
	/// </summary>
	private void HorizontalContentToAnchorMovement(Vector2 contentMinPosition, Vector2 contentMaxPosition, Vector3 contentPosition)
	{
		switch (ContentAnchor) 
		{
			case SEAnchor.UpperLeft:
			case SEAnchor.MiddleLeft:
			case SEAnchor.LowerLeft:
				// Exact comparison is enough because the tween ends on the target value; without
				// it a new tween would start every frame.
				if(contentPosition.x != contentMaxPosition.x)
				{
					horizontalTween.Start(contentMaxPosition.x, OutsideTweenTime, true);
				}
				break;
			case SEAnchor.UpperCenter: 
			case SEAnchor.MiddleCenter:
			case SEAnchor.LowerCenter:
				// Rounded to whole units. For example, min 100 and max 0 give 50, which is then
				// shifted by the area anchor.
				float desiredPosition = Mathf.Round((contentMinPosition.x - contentMaxPosition.x) / 2f);
				switch (Anchor) 
				{
					case SEAnchor.UpperRight:
					case SEAnchor.MiddleRight:
					case SEAnchor.LowerRight:
						// Min and max already include the area anchor offset, so this subtracts
						// the area width once more for right-anchored areas.
						desiredPosition -= Width;
						break;
					case SEAnchor.UpperCenter: 
					case SEAnchor.MiddleCenter:
					case SEAnchor.LowerCenter:
						desiredPosition -= Width / 2f;
						break;
				}
				if(contentPosition.x != desiredPosition)
				{
					horizontalTween.Start(desiredPosition, OutsideTweenTime, true);
				}
				break;
			case SEAnchor.UpperRight: 
			case SEAnchor.MiddleRight:
			case SEAnchor.LowerRight:
				if(contentPosition.x != contentMinPosition.x)
				{
					horizontalTween.Start(contentMinPosition.x, OutsideTweenTime, true);
				}
				break;
		}
	}
	
	
	/// <summary>
	/// Vertical counterpart: upper alignment uses the min position and lower alignment the max,
	/// since y grows upwards.
	/// </summary>
	private void VerticalContentToAnchorMovement(Vector2 contentMinPosition, Vector2 contentMaxPosition, Vector3 contentPosition)
	{
		switch (ContentAnchor) 
		{
			case SEAnchor.UpperLeft: 
			case SEAnchor.UpperCenter: 
			case SEAnchor.UpperRight:
				if(contentPosition.y != contentMinPosition.y)
				{
					verticalTween.Start(contentMinPosition.y, OutsideTweenTime, true);
				}
				break;
			case SEAnchor.MiddleLeft:
			case SEAnchor.MiddleCenter:
			case SEAnchor.MiddleRight:
				// Rounded like the horizontal case. For example, min 80 and max 0 give 40 before
				// the anchor shift.
				float desiredPosition = Mathf.Round((contentMinPosition.y - contentMaxPosition.y) / 2f);
				switch (Anchor) 
				{
					case SEAnchor.UpperLeft: 
					case SEAnchor.UpperCenter: 
					case SEAnchor.UpperRight:
						desiredPosition -= Height;
						break;
					case SEAnchor.MiddleLeft:
					case SEAnchor.MiddleCenter:
					case SEAnchor.MiddleRight:
						desiredPosition -= Height / 2f;
						break;
				}
				if(contentPosition.y != desiredPosition)
				{
					verticalTween.Start(desiredPosition, OutsideTweenTime, true);
				}
				break;
			case SEAnchor.LowerLeft: 
			case SEAnchor.LowerCenter:
			case SEAnchor.LowerRight:
				if(contentPosition.y != contentMaxPosition.y)
				{
					verticalTween.Start(contentMaxPosition.y, OutsideTweenTime, true);
				}
				break;
		}
	}
	
	private void StopMovement()
	{
		verticalTween.Stop();
		horizontalTween.Stop();
	}
 
	private void InitCollider()
	{
		// An existing collider of any kind is kept and left unsized; only one added here gets the
		// area's size.
		if (base.gameObject.GetComponent<Collider>() == null)
		{
			BoxCollider collider = base.gameObject.AddComponent<BoxCollider>();
			// A depth of 10 gives touch rays a thickness to hit in a 2D scene.
			collider.size = new Vector3(Width, Height, 10f);
			// The centre is shifted so the box covers the area measured from the anchor corner or
			// edge.
			collider.center = UpdateVector3ByAnchor(Vector3.zero, Anchor, Width, Height);
		}
	}
	
	private void InitContent()
	{
		if(Content == null)
		{
			CreateContent();
		}
		else
		{
			// Assigned content is moved to the component's origin; the bounds math treats local
			// zero as the start.
			Content.transform.localPosition = Vector3.zero;
			contentTransform = Content.transform;

			scrollComponentContent = Content.GetComponent<SEScrollComponentContent>();
			
			if(scrollComponentContent == null)
			{
				// CreateComponent returns null for an unknown ContentClass, and the following call
				// would then fail.
				scrollComponentContent = CreateComponent(Content, ContentClass);
			}
			scrollComponentContent.SetScrollComponent(this);
		}
	}
	
	private void CreateContent()
	{
		GameObject contentObject = new GameObject();
		contentObject.name = "Content";
		contentObject.transform.parent = this.gameObject.transform;
		contentObject.transform.localPosition = Vector3.zero;
		// The class is chosen by name so the Inspector can select a list type without a typed
		// reference.
		scrollComponentContent = CreateComponent(contentObject, ContentClass);
		scrollComponentContent.SetScrollComponent(this);

		contentTransform = contentObject.transform;
		Content = contentObject;
	}

	/// <summary>
	/// Only the five listed class names are recognised; any other name yields null.
	/// </summary>
	private SEScrollComponentContent CreateComponent(GameObject target, string componentClass)
	{
		switch (componentClass)
		{
			case "SEHorizontalScrollList":
				return target.AddComponent<SEHorizontalScrollList>();
			case "SEScrollComponentContent":
				return target.AddComponent<SEScrollComponentContent>();
			case "SEHorizontalSelectiveScrollList":
				return target.AddComponent<SEHorizontalSelectiveScrollList>();
			case "SEVerticalScrollList":
				return target.AddComponent<SEVerticalScrollList>();
			case "SEVerticalSelectiveScrollList":
				return target.AddComponent<SEVerticalSelectiveScrollList>();
		}
		return null;
	}

	private void CreateScripts()
	{
		base.gameObject.AddComponent<SETouchable>();
		SEDraggable draggable = base.gameObject.AddComponent<SEDraggable>();
		// The scroll area itself stays fixed; drag deltas arrive through OnDraggingMoved and move
		// the content instead.
		draggable.MoveEnabled = false;
	}

	private void UpdateCollider()
	{
		BoxCollider collider = base.gameObject.GetComponent<BoxCollider>();
		if (collider != null)
		{
			collider.size = new Vector3(Width, Height, 10f);
			collider.center = UpdateVector3ByAnchor(Vector3.zero, Anchor, Width, Height);
		}
	}

	/// <summary>
	/// Turns the anchor into an offset to the centre of the area. For example, LowerLeft with
	/// 400x300 adds (200, 150). The switch reads the Anchor field, not the anchor parameter.
	/// </summary>
	private Vector3 UpdateVector3ByAnchor(Vector3 vector, SEAnchor anchor, float width, float height)
	{
		float halfWidth = width * 0.5f;
		float halfHeight = height * 0.5f;
		switch (Anchor)
		{
		case SEAnchor.UpperLeft:
			vector.x += halfWidth; 
			vector.y -= halfHeight;
			break;
		case SEAnchor.UpperCenter:
			vector.x = vector.x; 
			vector.y -= halfHeight;
			break;
		case SEAnchor.UpperRight:
			vector.x -= halfWidth; 
			vector.y -= halfHeight;
			break;
		case SEAnchor.MiddleLeft:
			vector.x += halfWidth;
			vector.y = vector.y;
			break;
		case SEAnchor.MiddleCenter:
			vector.x = vector.x;
			vector.y = vector.y;
			break;
		case SEAnchor.MiddleRight:
			vector.x -= halfWidth;
			vector.y = vector.y;
			break;
		case SEAnchor.LowerLeft:
			vector.x += halfWidth;
			vector.y += halfHeight;
			break;
		case SEAnchor.LowerCenter:
			vector.x = vector.x;
			vector.y += halfHeight;
			break;
		case SEAnchor.LowerRight:
			vector.x -= halfWidth; 
			vector.y += halfHeight;
			break;
		}

		return vector;
	}
}
