using UnityEngine;

/**
 * Move o conteúdo do ScrollComponent em um eixo até a posição desejada, desacelerando até parar.
 */
public class SEScrollComponentTween
{
	private SEScrollComponent scrollComponent;
	private Transform content;
	private SEScrollComponentAxis axis;

	private float startPosition;
	private float endPosition;
	private float time;
	private float elapsedTime;
	private bool active;
	private bool outsideBoundsActive;

	public SEScrollComponentTween(SEScrollComponent scrollComponent, Transform content, SEScrollComponentAxis axis)
	{
		this.scrollComponent = scrollComponent;
		this.content = content;
		this.axis = axis;
	}

	/**
	 * Informa se o movimento está em andamento
	 */
	public bool Active
	{
		get
		{
			return active;
		}
	}

	/**
	 * Informa se está em andamento um movimento que traz o conteúdo de volta para os limites
	 */
	public bool OutsideBoundsActive
	{
		get
		{
			return outsideBoundsActive;
		}
	}

	/**
	 * Inicia o movimento da posição atual até a posição desejada. Com tempo 0 a posição é definida na hora.
	 */
	public void Start(float position, float time, bool outsideBounds)
	{
		startPosition = GetPosition();
		endPosition = position;
		this.time = time;
		elapsedTime = 0f;
		active = true;
		outsideBoundsActive = outsideBounds;
		if (axis == SEScrollComponentAxis.HorizontalAxis)
		{
			scrollComponent.OnHorizontalMoveStarted(startPosition, endPosition, time);
		}
		else
		{
			scrollComponent.OnVerticalMoveStarted(startPosition, endPosition, time);
		}
		if (time <= 0f)
		{
			Update(0f);
		}
	}

	/**
	 * Avança o movimento; no fim a posição é exatamente a desejada.
	 */
	public void Update(float deltaTime)
	{
		if (!active)
		{
			return;
		}
		elapsedTime += deltaTime;
		if (elapsedTime < time)
		{
			// Desaceleração cúbica: rápido no início, parando suavemente no fim
			float t = 1f - elapsedTime / time;
			SetPosition(startPosition + (endPosition - startPosition) * (1f - t * t * t));
			return;
		}
		SetPosition(endPosition);
		active = false;
		outsideBoundsActive = false;
		if (axis == SEScrollComponentAxis.HorizontalAxis)
		{
			scrollComponent.OnHorizontalMoveFinished(startPosition, endPosition, time);
		}
		else
		{
			scrollComponent.OnVerticalMoveFinished(startPosition, endPosition, time);
		}
	}

	/**
	 * Interrompe o movimento em andamento, deixando o conteúdo onde está.
	 */
	public void Stop()
	{
		if (!active)
		{
			return;
		}
		active = false;
		outsideBoundsActive = false;
		if (axis == SEScrollComponentAxis.HorizontalAxis)
		{
			scrollComponent.OnHorizontalMoveCanceled(startPosition, endPosition, time, GetPosition(), elapsedTime);
		}
		else
		{
			scrollComponent.OnVerticalMoveCanceled(startPosition, endPosition, time, GetPosition(), elapsedTime);
		}
	}

	private float GetPosition()
	{
		return axis == SEScrollComponentAxis.HorizontalAxis ? content.localPosition.x : content.localPosition.y;
	}

	private void SetPosition(float position)
	{
		Vector3 pos = content.localPosition;
		if (axis == SEScrollComponentAxis.HorizontalAxis)
		{
			pos.x = position;
		}
		else
		{
			pos.y = position;
		}
		content.localPosition = pos;
	}
}
