using UnityEngine;

/// <summary>
/// Propojovaci cara mezi dvema body v grafu.
/// </summary>
public class ACGraphLine : MonoBehaviour
{
    /// <summary>
	/// Nastavi caru do spravny pozice a meritka.
	/// 
	/// a - bod z ktereho se vychazi
	/// b - bod, do ktereho se jde
	/// </summary>
	public void SetPosition(Vector3 a, Vector3 b)
	{
		// presen mezi bodama
		Vector3 midPos = ((b - a) / 2) + a;
		// z is cleared so the line sits at depth 0 in front of the line ends, which are placed at
		// z -0.5.
		midPos.z = 0.0f;
		// vzdalenost mezi bodama
		float size = (b - a).magnitude;

		// zmensi rozmery pecky
		float scale = size / 64.0f;

		// rotace podle vektoru
		Vector3 direction = b - a;
		Vector3 base_dir = new Vector3(1, 0, 0);
		// Vector3.Angle is unsigned from 0 to 180, so the sign is restored from the y difference
		// below.
		float angle = Vector3.Angle(direction, base_dir);
		
		// Pokud bod je o nize, tak je uhel zaporny, protoze po kruznici ide naprav.
		if(b.y < a.y) angle = -angle;

		transform.localPosition = midPos;
		transform.localScale = new Vector3(scale, 1.0f, 1.0f);
		// Rotate adds to the current rotation, so calling this again on the same line accumulates
		// the angle.
		transform.Rotate(0.0f, 0.0f, angle);
	}
}
