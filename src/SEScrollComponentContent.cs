using UnityEngine;
using System;

/**
 * Controla o conteúdo do ScrollComponent
 */
public class SEScrollComponentContent : MonoBehaviour
{
	protected SEScrollComponent scrollComponent;

	public void SetScrollComponent(SEScrollComponent scrollComponent)
	{
		this.scrollComponent = scrollComponent;
	}
	
	/**
	 * Bounding-Box relativo do conteúdo. Ou seja, caso o transform esteja acima ou abaixo do 0, 
	 * o Bounding-Box relativo também deve refletir.
	 * A implementação padrão retorna Bounds.zero
	 * @return Bounding-Box relativo do conteúdo
	 */
	public virtual Bounds GetBounds()
	{
		// Zero size here gives equal min and max positions, so base content can only rest at the
		// anchored origin.
		return new Bounds(Vector3.zero, Vector3.zero);
	}
	
	/**
	 * Posição mínima do conteúdo. Também é a posição do conteúdo inteiro caso ele seja maior que o ScrollComponent.
	 * @param visibleWidth Largura visível do ScrollComponent
	 * @aram visibleHeight Altura visível do ScrollComponent
	 * @param anchor. Âncora do ScrollComponente
	 * @return Mínima posição que o conteúdo pode chegar (Vector2.zero seria o mínimo por padrão)
	 */
	public virtual Vector2 GetMinPosition(float visibleWidth, float visibleHeight, SEAnchor anchor)
	{
		// Bounds are read again on every call, so content that changes size is picked up without
		// any notification.
		return GetMinPositionFromBounds(GetBounds(), visibleWidth, visibleHeight, anchor);
	}

	/**
	 * Posição máxima do conteúdo. Também é a posição final do conteúdo caso ele seja maior que o ScrollComponent.
	 * @param visibleWidth Largura visível do ScrollComponent
	 * @aram visibleHeight Altura visível do ScrollComponent
	 * @param anchor. Âncora do ScrollComponente
	 * @return Máxima posição que o conteúdo pode chegar (Vector2.zero seria o máximo por padrão)
	 */
	public virtual Vector2 GetMaxPosition(float visibleWidth, float visibleHeight, SEAnchor anchor)
	{
		return GetMaxPositionFromBounds(GetBounds(), visibleWidth, visibleHeight, anchor);
	}

	/**
	 * Posições horizontais selecionáveis do conteúdo (útil para ScrollComponents Selecionáveis).
	 * @param visibleWidth Largura visível do ScrollComponent
	 * @aram visibleHeight Altura visível do ScrollComponent
	 * @param anchor. Âncora do ScrollComponente
	 * @return Array contendo as posições na qual o conteúdo Horizontal pode se selecionar. Caso não queira tal função, retorne Null.
	 */
	public virtual float[] GetHorizontalPositions(float visibleWidth, float visibleHeight, SEAnchor anchor)
	{
		return null;
	}

	/**
	 * Posições verticais selecionáveis do conteúdo (útil para ScrollComponents Selecionáveis).
	 * @param visibleWidth Largura visível do ScrollComponent
	 * @aram visibleHeight Altura visível do ScrollComponent
	 * @param anchor. Âncora do ScrollComponente
	 * @return Array contendo as posições na qual o conteúdo Vertical pode se selecionar. Caso não queira tal função, retorne Null.
	 */
	public virtual float[] GetVerticalPositions(float visibleWidth, float visibleHeight, SEAnchor anchor)
	{
		return null;
	}
	
	/// <summary>
	/// Lowest position, where the far edge of the content meets the far edge of the area. For
	/// example, width 400 and bounds from 0 to 1000 give -600.
	/// </summary>
	protected Vector2 GetMinPositionFromBounds(Bounds bounds, float visibleWidth, float visibleHeight, SEAnchor anchor)
	{
		// Lower-left corner
		float minX = visibleWidth - bounds.size.x - bounds.min.x;
		float minY = visibleHeight - bounds.size.y - bounds.min.y;
		Vector2 minPositions = new Vector2(minX, minY);
		minPositions = UpdateLowerLeftPositionByAnchor(minPositions, visibleWidth, visibleHeight, anchor);
		return minPositions;
	}

	/// <summary>
	/// Highest position, where the near edge of the content sits at the area's origin. For example,
	/// bounds starting at -50 give 50.
	/// </summary>
	protected Vector2 GetMaxPositionFromBounds(Bounds bounds, float visibleWidth, float visibleHeight, SEAnchor anchor)
	{
		// Upper-right corner
		float maxX = -bounds.min.x;
		float maxY = -bounds.min.y;
		Vector2 maxPositions = new Vector2(maxX, maxY);
		maxPositions = UpdateLowerLeftPositionByAnchor(maxPositions, visibleWidth, visibleHeight, anchor);
		return maxPositions;
	}
	
	/// <summary>
	/// Shifts a lower-left based position by the area anchor. For example, UpperRight with 400x300
	/// subtracts (400, 300).
	/// </summary>
	protected Vector2 UpdateLowerLeftPositionByAnchor(Vector2 position, float visibleWidth, float visibleHeight, SEAnchor anchor)
	{
		switch (anchor) 
		{
		case SEAnchor.UpperLeft:
			position.y -= visibleHeight;
			break;
		case SEAnchor.UpperCenter:
			position.x -= visibleWidth / 2f;
			position.y -= visibleHeight;
			break;
		case SEAnchor.UpperRight:
			position.x -= visibleWidth;
			position.y -= visibleHeight;
			break;
		case SEAnchor.MiddleLeft:
			position.y -= visibleHeight / 2f;
			break;
		case SEAnchor.MiddleCenter:
			position.x -= visibleWidth / 2f;
			position.y -= visibleHeight / 2f;
			break;
		case SEAnchor.MiddleRight:
			position.x -= visibleWidth;
			position.y -= visibleHeight / 2f;
			break;
		case SEAnchor.LowerLeft:
			break;
		case SEAnchor.LowerCenter:
			position.x -= visibleWidth / 2f;
			break;
		case SEAnchor.LowerRight:
			position.x -= visibleWidth;
			break;
		}
		return position;
	}
}
