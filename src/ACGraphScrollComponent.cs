using UnityEngine;

/// <summary>
/// Komponenta pro variabilni scroll.
/// </summary>
public class ACGraphScrollComponent : MonoBehaviour
{
    // reprezentuje box s informacemi k bodu v grafu
    public ACDetailedInfo DetailedInfo;
    
    /// <summary>
    /// Callback pro raycast touch event.
    /// </summary>
    public void OnTouchDown(SETouch touch)
    {
		// zavri box s informacemi
		DetailedInfo.CloseInfo(true);
    }
}
