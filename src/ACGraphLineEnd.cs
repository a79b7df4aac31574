using UnityEngine;

/// <summary>
/// Zakonceni propojovaci cary mezi dvema body v grafu.
/// </summary>
public class ACGraphLineEnd : MonoBehaviour
{
    /// <summary>
	/// Nastavi zakonceni do spravny pozice a meritka.
	/// 
	/// pos - pozice zakonceni
	/// </summary>
	public void SetPosition(Vector3 pos)
	{
        // zajisti, aby byl za ostatnimi objekty
        pos.z = -0.5f;

		transform.localPosition = pos;
		transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
	}
}
