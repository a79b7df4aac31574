using UnityEngine;

/// <summary>
/// SE rectangle XY.
/// Obdelnik v rovine XY, vytvoreny z Bounds. Pouziva se pro vypocty umisteni objektu.
/// </summary>
public struct SERectXY {

	// Leva pozice rectanglu
	private float left;

	// Horni pozice rectanglu
	private float top;

	// Sirka a vyska rectanglu.
	private float width;
	private float height;

	// Konstruktor z Bounds.
	public SERectXY(Bounds bounds){
		left = bounds.min.x;
		top = bounds.max.y;
		width = bounds.size.x;
		height = bounds.size.y;
	}

	/// <summary>
	/// Gets the left.
	/// </summary>
	public float Left {
		get{
			return left;
		}
	}

	/// <summary>
	/// Gets the right.
	/// </summary>
	public float Right {
		get{
			return left + width;
		}
	}

	/// <summary>
	/// Gets the top.
	/// </summary>
	public float Top {
		get{
			return top;
		}
	}

	/// <summary>
	/// Gets the bottom.
	/// </summary>
	public float Bottom {
		get{
			return top - height;
		}
	}

	/// <summary>
	/// Zjisti, zda dany rect lezi cely uvnitr tohoto rectu.
	/// </summary>
	/// <returns><c>true</c>, if contains was ised, <c>false</c> otherwise.</returns>
	/// <param name="rect">Rect.</param>
	public bool Contains(SERectXY rect){
		// Strict comparisons: a rect sharing any edge with this one is not contained, and a rect
		// never contains itself.
		if(rect.Left > Left && rect.Right < Right && rect.Top < Top && rect.Bottom > Bottom){
			return true;
		}
		return false;
	}

	
	
	/// <summary>
	/// Returns a string that represents the rectangle.
	/// </summary>
	public override string ToString(){
		// Prints the top-left corner followed by width and height, not the right and bottom edges.
		return string.Format("([{0},{1}], [{2},{3}])", Left, Top, width, height);
	}
}
