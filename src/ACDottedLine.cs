using UnityEngine;

/// <summary>
/// Komponenta reprezentuje cesty, jak se budou v grafu prazetkovane cary kreslit.
/// </summary>
public class ACDottedLine : MonoBehaviour
{
	// prefaby spritu pro red, green, white prazetkovane cary
	public GameObject GreenLineDot = null;
	public GameObject WhiteLineDot = null;
	public GameObject RedLineDot = null;
	
	private float spriteWidth = 8.0f;
	private float spriteSpacing = 4.0f;
	
	public void DrawGreenLine(ACDottedLineDirection direction, float length)
	{
		DrawLine(GreenLineDot, direction, length);
	}
	
	public void DrawWhiteLine(ACDottedLineDirection direction, float length)
	{
		DrawLine(WhiteLineDot, direction, length);
	}
	
	public void DrawRedLine(ACDottedLineDirection direction, float length)
	{
		DrawLine(RedLineDot, direction, length);
	}
	
	public void DrawLine(GameObject linePrefab, ACDottedLineDirection direction, float length)
	{
		// nejkratsi mozna vzdalenost mezi dvema mezerkama
		int stepsCount = (int)(length / (spriteWidth + spriteSpacing));
		// presna delka mezery
		float exactSpacing = length / stepsCount - spriteWidth;
		// pocatecni vzdalenost mezery od okraje grafu
		float stepDistance = spriteWidth + exactSpacing;
		// pocatecni pozice
		float startPos = spriteWidth / 2.0f + exactSpacing;
		// cilova pozice
		float endPos = length - (spriteWidth / 2.0f + exactSpacing);

		// pokud je smer doleva nebo dolu, je treba u vsech hodnot zmenit znamenko
		if( direction == ACDottedLineDirection.Left || direction == ACDottedLineDirection.Down )
		{
			// Left and down are drawn by mirroring the positions, and the draw methods swap them
			// back into ascending order.
			startPos *= -1;
			endPos *= -1;
		}
		
		// nakresli horizontalni sloupec
		if(direction == ACDottedLineDirection.Right || direction == ACDottedLineDirection.Left)
		{
			DrawHorizontalLine(linePrefab, startPos, endPos, stepDistance);
		}
		else // nakresli vertikalni sloupec
		{
			DrawVerticalLine(linePrefab, startPos, endPos, stepDistance);
		}
	}
	
	/// <summary>
	/// Nakresli horizontalni sloupec.
	/// 
	/// startPos < endPos
	/// </summary>
	private void DrawHorizontalLine(GameObject linePrefab, float startPos, float endPos, float step)
	{
		// kontrola poradi pos
		if(startPos > endPos)
		{
			float tmp = startPos;
			startPos = endPos;
			endPos = tmp;
		}
		
		// nakresli ctverecek na kazdou pozici
		for(float i = startPos; i <= endPos; i += step)
		{
			// Each dot is a new instance that is never destroyed here, so calling this again adds
			// dots on top of the old ones.
			GameObject dot = GameObject.Instantiate(linePrefab);
			dot.gameObject.SetActive(true);
			dot.transform.parent = gameObject.transform;
			dot.transform.localPosition = new Vector3(i, 0, 0);
		}
	}
	
	/// <summary>
	/// Nakresli vertikalni sloupec.
	/// 
	/// startPos < endPos
	/// </summary>
	private void DrawVerticalLine(GameObject linePrefab, float startPos, float endPos, float step)
	{
		// kontrola poradi pos
		if(startPos > endPos)
		{
			float tmp = startPos;
			startPos = endPos;
			endPos = tmp;
		}
		
		// nakresli ctverecek na kazdou pozici
		for(float i = startPos; i <= endPos; i += step)
		{
			GameObject dot = GameObject.Instantiate(linePrefab);
			dot.gameObject.SetActive(true);
			dot.transform.parent = gameObject.transform;
			
			// pootoc jej o 90 stupnu, aby byl ve vertikalni rovine
			dot.transform.Rotate(0.0f, 0.0f, 90.0f);
			
			// presun na danou pozici
			dot.transform.localPosition = new Vector3(0, i, 0);
		}
	}
}
